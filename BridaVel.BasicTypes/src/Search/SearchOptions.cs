/*
 * Holds the settings for a concordance search, split into four sub-option objects (termbase, text
 * base, team server and search addons) plus flags of its own. It converts them to and from a flat
 * text of name=value pairs. ToString(char) writes each setting under a fixed key, and setOption
 * reads one key back, so text written with one separator can be loaded again through
 * SearchOptionUtils.setOptions with the same separator. The language setters and most text-base
 * keys fan one value out to several sub-objects to keep them in step. Private helpers write
 * booleans as 1/0 and numbers in invariant culture, and swap tabs in filter text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace BridaVel.BasicTypes.Search
{
	/// <summary>
	/// Options for concordance search
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[Serializable]
	public class SearchOptions
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SearchOptions()
		{
			// textBase and teamServer get separate instances; setOption copies text-base values
			// into teamServer rather than sharing one object.
			this.termBase = new TermBaseOptions();
			this.textBase = new TranslationMemoryOptions();
			this.teamServer = new TranslationMemoryOptions();
			this.searchAddons = new MachineTranslationOptions();
			// Merging of text-base segments and APM priority default to on, and the other flags to
			// off; isPreTranslation keeps the bool default, false.
			this.returnAllMatches = false;			
			this.returnFullParagraphs = false;
			this.mergeTextBaseSegments = true;
			this.isAnalysis = false;
			this.prioritizeAPM = true;
		}

		public bool Equals( SearchOptions other )
		{
			// Only the languages, returnFullParagraphs and the textBase, termBase and teamServer
			// options are compared, so searchAddons, securityToken and the other flags do not
			// affect the result.
			if ( this == other )
				return true;
			
			if ( this.sourceLang != other.sourceLang || this.targetLang != other.targetLang )
				return false;
			
			if ( this.returnFullParagraphs != other.returnFullParagraphs )
				return false;

			if ( ! this.textBase.Equals( other.textBase ) )
				return false;

			if ( ! this.termBase.Equals( other.termBase ) )
				return false;

			if ( ! this.teamServer.Equals( other.teamServer ) )
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Source language and target language
		/// </summary>
		public void setLanguages( string srcLang, string trgLang )
		{
			// Goes through the property setters, so both codes are lower-cased and copied into
			// every sub-option object.
			this.sourceLang = srcLang;
			this.targetLang = trgLang;
		}

		/// <summary>
		/// Source language
		/// </summary>
		public string sourceLang
		{
			get
			{
				// The getter reads only termBase, while the setter keeps all four copies equal:
				// "EN-US" is stored as "en-us" in each, and null becomes an empty string.
				return this.termBase.sourceLang;
			}

			set
			{
				string lang = value != null ? value.ToLower() : string.Empty;
				this.termBase.sourceLang = lang;
				this.textBase.sourceLang = lang;
				this.teamServer.sourceLang = lang;
				this.searchAddons.sourceLang = lang;
			}
		}

		/// <summary>
		/// Target language
		/// </summary>
		public string targetLang
		{
			get
			{
				// Works like sourceLang: it is read from termBase and written lower-cased to all
				// four sub-objects.
				return this.termBase.targetLang;
			}

			set
			{
				string lang = value != null ? value.ToLower() : string.Empty;
				this.termBase.targetLang = lang;
				this.textBase.targetLang = lang;
				this.teamServer.targetLang = lang;
				this.searchAddons.targetLang = lang;
			}
		}

		/// <summary>
		/// Optional security token for https servers
		/// </summary>
		public string securityToken
		{
			get; set;
		}

		/// <summary>
		/// Options for termbase search
		/// </summary>
		public TermBaseOptions termBase
		{
			// The sourceLang and targetLang getters read from this object, so assigning a new one
			// also changes what they return.
			get; set;
		}

		/// <summary>
		/// Options for text base search
		/// </summary>
		public TranslationMemoryOptions textBase
		{
			get; set;
		}

		/// <summary>
		/// Options for team server TM search
		/// </summary>
		public TranslationMemoryOptions teamServer
		{
			get; set;
		}

		/// <summary>
		/// Search addons options
		/// </summary>
		public MachineTranslationOptions searchAddons
		{
			get; set;
		}

		/// <summary>
		/// return all matches
		/// </summary>
		public bool returnAllMatches
		{
			get; set;
		}

		public bool returnFullParagraphs
		{
			get; set;
		}

		public bool mergeTextBaseSegments
		{
			get; set;
		}

		public bool isAnalysis
		{
			get; set;
		}

		public bool isPreTranslation
		{
			// Neither written by ToString nor read by setOption.
			get; set;
		}

		public bool prioritizeAPM
		{
			get; set;
		}

		/// <summary>
		/// Formats the object as a string assigning a specified character
		/// between each property name and its value
		/// </summary>
		/// <param name="separator">The character used to separate properties</param>
		public string ToString( char separator )
		{
			// Each entry is Name=value followed by the separator, including after the last one, so
			// with ';' the text starts "SearchInTermbases=1;SearchInCorpora=0;". Every key written
			// here has a case in setOption. The languages, securityToken and isPreTranslation are
			// not written.
			StringBuilder sb = new StringBuilder();
			this.AppendProperty( sb, separator, "SearchInTermbases",              this.termBase.enabled );
			this.AppendProperty( sb, separator, "SearchInCorpora",                this.textBase.enabled );
			// For settings that text base and team server share, only the text-base value is
			// written; on reading, setOption copies each one into teamServer as well.
			this.AppendProperty( sb, separator, "FuzzyFactor",                    this.textBase.fuzzyFactor );
			this.AppendProperty( sb, separator, "UnconfirmedPenalty",             this.textBase.unconfirmedPenalty );
			this.AppendProperty( sb, separator, "FormattingPenalty",              this.textBase.formattingPenalty );
			this.AppendProperty( sb, separator, "PlaceablesPenalty",              this.textBase.placeablesPenalty );
			this.AppendProperty( sb, separator, "ReverseTranslationPenalty",      this.textBase.reverseTranslationPenalty );
			this.AppendProperty( sb, separator, "IndirectTranslationPenalty",     this.textBase.indirectTranslationPenalty );
			this.AppendProperty( sb, separator, "NonMatchingTagPenalty",          this.textBase.nonmatchingTagPenalty );
			this.AppendProperty( sb, separator, "InContextMatchBonus",            this.textBase.inContextMatchBonus );
			this.AppendProperty( sb, separator, "CaseSensitivePenalty",           this.textBase.caseSensitivePenalty );
			this.AppendProperty( sb, separator, "StrictPunctuationPenalty",       this.textBase.strictPunctuationPenalty );
			this.AppendProperty( sb, separator, "CaseSensitiveTermbaseMatching",  this.termBase.caseSensitive );
			this.AppendProperty( sb, separator, "KeepCorpusCaps",                 this.textBase.keepCaps );
			this.AppendProperty( sb, separator, "KeepTermbaseCaps",               this.termBase.keepCaps );
			this.AppendProperty( sb, separator, "MaxFullMatches",                 this.textBase.maxFullMatches );
			this.AppendProperty( sb, separator, "MinReplaceWords",                this.termBase.minSubsegmentLength );
			this.AppendProperty( sb, separator, "SelectPreferredTranslation",     this.termBase.selectPreferred );
			this.AppendProperty( sb, separator, "MinHighlightNonExcluded",        this.textBase.minNonExcludedWords );
			this.AppendProperty( sb, separator, "MinHighlightWords",              this.textBase.minSubsegmentLength );
			this.AppendProperty( sb, separator, "TermbaseTransTags",              this.termBase.searchTags );
			this.AppendProperty( sb, separator, "ReturnCorpusSubSegments",        this.textBase.searchSubsegments );
			this.AppendProperty( sb, separator, "ReturnTermBaseSubSegments",      this.termBase.searchSubsegments );
			this.AppendProperty( sb, separator, "ReturnAllMatches",               this.returnAllMatches );
			this.AppendProperty( sb, separator, "UseStemmedSearches",             this.textBase.useStemming );
			this.AppendProperty( sb, separator, "UseTBStemmedSearches",           this.termBase.useStemming );
			this.AppendProperty( sb, separator, "SearchFromLastDoc",              this.textBase.searchFromLastDoc );
			this.AppendProperty( sb, separator, "UseExcludeList",                 this.textBase.useExcludeList );
			this.AppendProperty( sb, separator, "ReturnFullParagraphs",           this.returnFullParagraphs );
			this.AppendProperty( sb, separator, "MergeCorpusSegments",            this.mergeTextBaseSegments );
			this.AppendProperty( sb, separator, "FromAnalysis",                   this.isAnalysis );
			this.AppendProperty( sb, separator, "RetrieveMetadata",               this.textBase.retriveMetadata );
			this.AppendProperty( sb, separator, "FuzzyUseWordPosition",           this.textBase.wordBasedFuzzyPositions );
			// Tabs inside the filter text are swapped out first, so a tab used as the separator
			// cannot split the filter value.
			this.AppendProperty( sb, separator, "TextBaseFilters",                this.EncodeFilter( this.textBase.filters ) );
			this.AppendProperty( sb, separator, "SearchAddonsEnabled",            this.searchAddons.enabled );
			this.AppendProperty( sb, separator, "SearchAddonsUseAlways",          this.searchAddons.useAlways );
			// The engine list is joined with '|' when the separator is ',' and with ',' otherwise,
			// so the join character always differs from the separator; splitAddons accepts both. A
			// null list is written as an empty value.
			this.AppendProperty( sb, separator, "SearchAddonsEngines",            this.searchAddons.addons != null ? string.Join( separator == ',' ? "|" : ",", this.searchAddons.addons ) : null );
			this.AppendProperty( sb, separator, "SearchAddonsUseAvailable",       this.searchAddons.UseAvailable );
			this.AppendProperty( sb, separator, "PrioritizeAPM",                  this.prioritizeAPM );
			// currentTm and currentTmPath are the only team-server values written straight from
			// teamServer.
			this.AppendProperty( sb, separator, "CurrentTMId",		              this.teamServer.currentTm );
			this.AppendProperty( sb, separator, "CurrentTMPath",		          this.teamServer.currentTmPath );
			return sb.ToString();
		}

		public void setOption( string name, string value )
		{
			// Keys match case-sensitively, and unknown keys, including null, match no case and
			// change nothing. The two outdated keys are accepted and ignored. A failed number
			// parse throws, and options set earlier in the same setOptions loop stay applied.
			switch( name ) {
				case "SearchInTermbases":              this.termBase.enabled                               = this.toBool( value );     break;
				case "SearchInCorpora":                this.textBase.enabled                               = this.toBool( value );     break;
				// Floats parse with invariant culture, so "0.75" reads the same under any locale
				// and matches the invariant output of ToString. The value is then copied into
				// teamServer.
				case "FuzzyFactor":                    this.textBase.fuzzyFactor                           = float.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo );
									this.teamServer.fuzzyFactor 						 = this.textBase.fuzzyFactor;
									break;
				case "UnconfirmedPenalty":             this.textBase.unconfirmedPenalty                    = float.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo );
									this.teamServer.unconfirmedPenalty 					 = this.textBase.unconfirmedPenalty;
									break;
				case "FormattingPenalty":              this.textBase.formattingPenalty                     = float.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo );
									this.teamServer.formattingPenalty 					 = this.textBase.formattingPenalty;
									break;
				case "PlaceablesPenalty":              this.textBase.placeablesPenalty                     = float.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo );
									this.teamServer.placeablesPenalty 					 = this.textBase.placeablesPenalty;
									break;
				case "ReverseTranslationPenalty":      this.textBase.reverseTranslationPenalty             = float.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo );
									this.teamServer.reverseTranslationPenalty		     = this.textBase.reverseTranslationPenalty;
									break;
				case "IndirectTranslationPenalty":     this.textBase.indirectTranslationPenalty            = float.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo );
									this.teamServer.indirectTranslationPenalty		     = this.textBase.indirectTranslationPenalty;
									break;
				case "NonMatchingTagPenalty":          this.textBase.nonmatchingTagPenalty                 = float.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo );
									this.teamServer.nonmatchingTagPenalty 				 = this.textBase.nonmatchingTagPenalty;
									break;
				case "InContextMatchBonus":            this.textBase.inContextMatchBonus                   = float.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo );
									this.teamServer.inContextMatchBonus 				 = this.textBase.inContextMatchBonus;
									break;
				case "StrictPunctuationPenalty":       this.textBase.strictPunctuationPenalty              = float.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo );
									this.teamServer.strictPunctuationPenalty 			 = this.textBase.strictPunctuationPenalty;
									break;
				case "CaseSensitivePenalty":           this.textBase.caseSensitivePenalty                  = float.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo );
									this.teamServer.caseSensitivePenalty 				 = this.textBase.caseSensitivePenalty;
									break;
				// Termbase-only keys such as this one are not copied into teamServer.
				case "CaseSensitiveTermbaseMatching":  this.termBase.caseSensitive                         = this.toBool( value );     break;
				case "KeepCorpusCaps":                 this.textBase.keepCaps                              = this.toBool( value );
		 							this.teamServer.keepCaps 							 = this.textBase.keepCaps;
									break;
				case "KeepTermbaseCaps":               this.termBase.keepCaps                              = this.toBool( value );     break;
				case "MaxFullMatches":                 this.textBase.maxFullMatches                        = int.Parse( value );
									this.teamServer.maxFullMatches 						 = this.textBase.maxFullMatches;
									break;
				case "MinReplaceWords":                this.termBase.minSubsegmentLength                   = int.Parse( value );       break;
				case "TermBaseSelectAutomatically":                                                                                break; // outdated option
				case "SelectPreferredTranslation":     this.termBase.selectPreferred                       = this.toBool( value );     break;
				case "MinHighlightNonExcluded":        this.textBase.minNonExcludedWords                   = int.Parse( value );
									this.teamServer.minNonExcludedWords 				 = this.textBase.minNonExcludedWords;
									break;
				case "MinHighlightWords":              this.textBase.minSubsegmentLength                   = int.Parse( value );
 									this.teamServer.minSubsegmentLength 				 = this.textBase.minSubsegmentLength;
									break;
				case "TermbaseTransTags":              this.termBase.searchTags                            = int.Parse( value );       break;
				case "ReturnCorpusSubSegments":        this.textBase.searchSubsegments                     = this.toBool( value );
									this.teamServer.searchSubsegments				     = this.textBase.searchSubsegments;
									break;
				case "ReturnTermBaseSubSegments":      this.termBase.searchSubsegments                     = this.toBool( value );     break;
				case "ReturnNotFoundSegments":                                                                                     break; // outdated option
				case "ReturnAllMatches":               this.returnAllMatches                               = this.toBool( value );     break;
				case "UseStemmedSearches":             this.textBase.useStemming                           = this.toBool( value );
									this.teamServer.useStemming						     = this.textBase.useStemming;
									break;
				case "UseTBStemmedSearches":           this.termBase.useStemming                           = this.toBool( value );     break;
				case "SearchFromLastDoc":              this.textBase.searchFromLastDoc                     = this.toBool( value );     
		 							this.teamServer.searchFromLastDoc				     = this.textBase.searchFromLastDoc;
									break;
				case "UseExcludeList":                 this.textBase.useExcludeList                        = this.toBool( value );     
									this.teamServer.useExcludeList 					     = this.textBase.useExcludeList;
									break;
				case "ReturnFullParagraphs":           this.returnFullParagraphs                           = this.toBool( value );     break;
				case "MergeCorpusSegments":            this.mergeTextBaseSegments                          = this.toBool( value );     break;
				case "FromAnalysis":                   this.isAnalysis                                     = this.toBool( value );     break;
				case "RetrieveMetadata":               this.textBase.retriveMetadata                       = this.toBool( value );     
		 							this.teamServer.retriveMetadata					     = this.textBase.retriveMetadata;
									break;
				case "FuzzyUseWordPosition":           this.textBase.wordBasedFuzzyPositions               = this.toBool( value );     
									this.teamServer.wordBasedFuzzyPositions 			 = this.textBase.wordBasedFuzzyPositions;      
									break;
				// DecodeFilter turns the swapped characters back into tabs, and textBase and
				// teamServer then hold the same string.
				case "TextBaseFilters":                this.textBase.filters                               = this.DecodeFilter( value ); 
									this.teamServer.filters							     = this.textBase.filters;
									break;
				case "SearchAddonsEnabled":            this.searchAddons.enabled                           = this.toBool( value );     break;
				case "SearchAddonsUseAlways":          this.searchAddons.useAlways                         = this.toBool( value );     break;
				// A null or empty value sets the engine list to null.
				case "SearchAddonsEngines":            this.searchAddons.addons                            = this.splitAddons( value );break;
				case "SearchAddonsUseAvailable":       this.searchAddons.UseAvailable                      = this.toBool( value );     break;
				case "PrioritizeAPM":                  this.prioritizeAPM                                  = this.toBool( value );     break;
				case "CurrentTMId":                    this.teamServer.currentTm                           = int.Parse( value );       break;
				case "CurrentTMPath":                  this.teamServer.currentTmPath                       = value;                    break;
			}
		}

		//////////////////////////////////////////////////////////////////////////////////////

		private string EncodeFilter( string value )
		{
			// Replaces each tab with the character of code 11, so the written value holds no tab;
			// DecodeFilter reverses the swap.
			if ( value == null )
				return null;
			else
				return value.Replace( '\t', (char)11 );
		}

		//////////////////////////////////////////////////////////////////////////////////////

		private string DecodeFilter( string value )
		{
			// Reverses EncodeFilter; null stays null.
			if ( value == null )
				return null;
			else
				return value.Replace( (char)11, '\t');
		}

		//////////////////////////////////////////////////////////////////////////////////////

		private void AppendProperty( StringBuilder sb, char separator, string name, object value )
		{
			// Formats through toString(object), so a null value is written as "Name=" with nothing
			// after it.
			sb.AppendFormat( "{0}={1}{2}", name, this.toString( value ), separator );
		}

		//////////////////////////////////////////////////////////////////////////////////////

		private bool toBool( string str )
		{
			// Case-insensitive: "1", "true" and "TRUE" give true, and anything else, including
			// "0", "yes", empty or null, gives false.
			return ( string.Compare( str, "1", true ) == 0 || string.Compare( str, "true", true ) == 0 );
		}

		//////////////////////////////////////////////////////////////////////////////////////

		private string toString( object value )
		{
			// The runtime type picks the overload, so bools become 1/0 and numbers use invariant
			// culture, matching what setOption parses; other objects fall back to ToString().
			if ( value == null )
				return string.Empty;            
			else if ( value is bool )
				return this.toString( (bool) value );
			else if ( value is int )
				return this.toString( (int) value );
			else if ( value is float )
				return this.toString( (float) value );
			else
				return value.ToString();
		}

		//////////////////////////////////////////////////////////////////////////////////////

		private string toString( bool value )
		{
			// Written as 1/0, which toBool reads back as true/false.
			return value ? "1" : "0";
		}

		//////////////////////////////////////////////////////////////////////////////////////

		private string toString( float value )
		{
			// Invariant culture keeps '.' as the decimal mark, so 0.5 is written "0.5", which
			// float.Parse with InvariantInfo in setOption reads back.
			return value.ToString( System.Globalization.NumberFormatInfo.InvariantInfo );
		}

		//////////////////////////////////////////////////////////////////////////////////////

		private string toString( string value )
		{
			return value;
		}

		//////////////////////////////////////////////////////////////////////////////////////

		private string toString( int value )
		{
			// Uses the same invariant culture as the float overload.
			return value.ToString( System.Globalization.NumberFormatInfo.InvariantInfo );
		}	
	
		//////////////////////////////////////////////////////////////////////////////////////

		private string[] splitAddons( string value )
		{
			// Splits on both ',' and '|' because ToString joins the list with whichever of the two
			// is not the separator. Empty pieces are dropped, so "a||b," gives ["a","b"], and null
			// or empty input gives null.
			if ( string.IsNullOrEmpty( value ) )
				return null;

			return value.Split( new char[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries );

		}	
	}
}
