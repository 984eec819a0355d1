/*
 * A term paired with its list of translations, which can be enumerated and extended.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("9AC90ECC-33A9-4a9d-A57E-DD151035DA14")]
	public interface ITermGroup
	{
		ITerm getTerm();
		IEnumerator getTranslations();
		void addTranslation(Term aTerm);
	}
}
