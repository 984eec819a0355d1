/*
 * The header of a text base: its identity, name, access flags, file count and languages.
 * ModifiedDate is hidden from COM while the other members stay visible.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts.Data {
	[Guid("3786D317-C144-48f4-8F3A-8BD1D73310E5")]
	public interface ITextBaseHeader
	{
		int BuildDate { get; set; }
		int FileCount { get; set; }
		int Id { get; set; }
		string Name { get; set; }
		int Access { get; set; }
		bool ReadOnly { get; set; }

		IEnumerator getLanguages();

		[ComVisible(false)] // Dates are not supported by COM
		DateTime ModifiedDate { get; set; }
	};
};
