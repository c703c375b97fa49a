namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    /// <summary>
    /// Shading kinds, numbered 0 to 6.
    /// </summary>
    internal enum TShadingType
    {
        /// <summary>
        /// Explicit values keep each number fixed even if the members are reordered.
        /// </summary>
        stFunctionBased = 0,
        stAxial = 1,
        stRadial = 2,
        stFreeForm = 3,
        stLatticeForm = 4,
        stCoonsPatch = 5,
        stTensorProduct = 6
    }
}
