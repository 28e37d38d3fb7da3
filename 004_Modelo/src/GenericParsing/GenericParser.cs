namespace GenericParsing
{
    #region enums
    /// <summary>
    /// Used to specify the type of fields in the data source
    /// </summary>
    public enum FieldType
    {
        /// <summary>
        /// Column sizes are specified by a fixed number of characters
        /// </summary>
        FixedWidth = 1,
        /// <summary>
        /// Columns are separated by a specified character
        /// </summary>
        Delimited = 0
    }

    /// <summary>
    /// Used to specify the state of the parser
    /// </summary>
    public enum ParserState
    {
        /// <summary>
        /// Indicates there is no data source
        /// </summary>
        NoDataSource,
        /// <summary>
        /// Indicates the parser is ready
        /// </summary>
        Ready,
        /// <summary>
        /// Indicates the parser is currently parsing
        /// </summary>
        Parsing,
        /// <summary>
        /// Indicates the parser is finished
        /// </summary>
        Finished
    }
    #endregion
}
