/*
 * Keeps a bool value and an ImportOptionFlag in step for one import option. A flag other than None
 * makes the value true, and a true value looks up the flag for OptionId in
 * ImportOptionsFactory.OptionIdToOptionFlagMap, while false always resets the flag to None.
 * ValueAsString sets only the bool, so the OptionFlag getter does the missing lookup on demand.
 */
using System.Diagnostics;

namespace BridaVel.Common.ImportOptions
{
    [DebuggerDisplay("{OptionId} == {Value}")]
    public class BooleanImportOption : ImportOption
    {
        /// <summary>
        /// None whenever mValue is false; it can also be None while mValue is true, after
        /// ValueAsString was set to "1" or when OptionId has no entry in the map.
        /// </summary>
        ImportOptionFlag _optionFlag;

        public override string OptionType => "bool";

        public ImportOptionFlag OptionFlag
        {
            get
            {
                // Value may have been set through ValueAsString, which does not look the flag up, so
                // the flag is looked up here when missing.
                SynchronizeValueAndOptionFlag();
                return _optionFlag;
            }
            set
            {
                // Only a real change is applied, so assigning the current flag again leaves mValue
                // as it is.
                if (_optionFlag != value)
                {
                    _optionFlag = value;
                    if (_optionFlag == ImportOptionFlag.None)
                        mValue = false;
                    else
                        mValue = true;
                }
            }
        }

        void SynchronizeValueAndOptionFlag()
        {
            if ((mValue == true) && (_optionFlag == ImportOptionFlag.None))
            {
                // An OptionId with no entry in the map leaves the flag None while the value stays
                // true, so every later read of OptionFlag repeats the lookup.
                if (ImportOptionsFactory.OptionIdToOptionFlagMap.TryGetValue(OptionId, out _optionFlag) == false)
                    _optionFlag = ImportOptionFlag.None;
            }
        }


        private bool mValue;

        #region ImportOption consistency
        
        public override object Value
        {
            get { return mValue; }
            set 
            { 
                // value must be a boxed bool for this cast; assigning the current value again
                // skips the flag lookup entirely.
                if (mValue != (bool)value)
                {
                    mValue = (bool)value;
                    if (mValue)
                    {
                        if (ImportOptionsFactory.OptionIdToOptionFlagMap.TryGetValue(OptionId, out _optionFlag) == false)
                            _optionFlag = ImportOptionFlag.None;
                    }
                    else
                    {
                        _optionFlag = ImportOptionFlag.None;
                    }
                }
            }
        }

        public override string ValueAsString
        {
            get
            {
                if (mValue)
                {
                    return "1";
                }
                return "0";
            }
            set
            {
                // Only the exact string "1" means true, so "true", "yes" or "" all give false.
                mValue = (value == "1");
                if (!mValue)
                    _optionFlag = ImportOptionFlag.None;
            }
        }
        #endregion ImportOption consistency
    }
}
