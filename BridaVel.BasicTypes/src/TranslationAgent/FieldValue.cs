namespace BridaVel.BasicTypes.TranslationAgent
{
    /// <summary>
    /// FieldValue.
    /// </summary>
    public class FieldValue
    {
        /// <summary>
        /// Fieldname.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Fieldvalue.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Tostring override.
        /// </summary>
        /// <returns>Concatenated name and value.</returns>
        public override string ToString()
        {
            // A null Name or Value is formatted as empty text, so the result is never null. For
            // example, a null Name with Value "x" gives ": x".
            return string.Format("{0}: {1}", Name, Value);
        }
    }
}
