namespace DeepL.Utilities.ABExperimentation
{
    // Be explitit about the Index
    public enum ABVariant : int
    {
        /// <summary>
        /// Changing these numbers changes the index each variant stands for.
        /// </summary>
        A = 0,
        B = 1
    }
}
