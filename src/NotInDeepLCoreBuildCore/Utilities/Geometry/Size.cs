/*
 * Immutable pair of width and height; Empty is a single shared 0 by 0 instance.
 */
namespace DeepL.Utilities.Geometry
{
    using System.ComponentModel;

    [ImmutableObject(true)]
    [DataObject]
    public sealed class Size
    {
        #region Construction and destruction

        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        #endregion

        #region Properties

        public int Width { get; }

        public int Height { get; }

        #endregion

        /// <summary>
        /// The same instance is returned on every access.
        /// </summary>
        public static Size Empty { get; } = new Size(0, 0);
    }
}
