/*
 * Orders strings by splitting them into runs of digits and runs of other characters, then
 * comparing run by run, so numbers inside text sort by magnitude. Compare walks both strings in
 * step and uses GetChunkEnd to find where the current run ends. A digit run sorts before a
 * non-digit run. Two digit runs compare first by length, then character by character. Other runs
 * compare by character code. If every paired run matches, the string with fewer characters left
 * sorts first.
 */
namespace DeepL.Utilities
{
    using System.Collections.Generic;
    using Extensions;

    internal class AlphaNumericComparer : IAlphaNumericComparer
    {
        public int Compare(string x, string y)
        {
            // Equal strings, including two null references, give 0 without scanning.
            if (x == y)
                return 0;

            var lengthX = x.Length;
            var lengthY = y.Length;

            var indexX = 0;
            var indexY = 0;

            while (indexX < lengthX && indexY < lengthY)
            {
                if (char.IsDigit(x[indexX]) && !char.IsDigit(y[indexY]))
                    return -1; // digit before alpha

                if (!char.IsDigit(x[indexX]) && char.IsDigit(y[indexY]))
                    return 1; // digit before alpha

                var lastChunkIndexInX = GetChunkEnd(indexX, x) - 1; // last index of the current chunk in x
                var lastChunkIndexInY = GetChunkEnd(indexY, y) - 1; // last index of the current chunk in y

                // For two digit runs, the shorter run is the smaller number: "file9" against
                // "file10" gives -1, because the runs have lengths 1 and 2. Runs of equal length
                // compare digit by digit.
                if (char.IsDigit(x[indexX]) && char.IsDigit(y[indexY]))
                {
                    var xChunkLength = lastChunkIndexInX - indexX + 1;
                    var yChunkLength = lastChunkIndexInY - indexY + 1;
                    if (xChunkLength < yChunkLength)
                        return -1;
                    if (xChunkLength > yChunkLength)
                        return 1;

                    for (int indexInXChunk = indexX, indexInYChunk = indexY;
                         indexInXChunk <= lastChunkIndexInX && indexInYChunk <= lastChunkIndexInY;
                         indexInXChunk++, indexInYChunk++)
                    {
                        var comparison = Comparer<char>.Default.Compare(x[indexInXChunk], y[indexInYChunk]);
                        if (comparison != 0)
                            return comparison;
                    }
                }

                if (!char.IsDigit(x[indexX]) && !char.IsDigit(y[indexY]))
                {
                    var tempIndexX = indexX;
                    var tempIndexY = indexY;
                    for (; tempIndexX <= lastChunkIndexInX && tempIndexY <= lastChunkIndexInY;
                         tempIndexX++, tempIndexY++)
                    {
                        var comparison = Comparer<char>.Default.Compare(x[tempIndexX], y[tempIndexY]);
                        if (comparison != 0)
                            return comparison;
                    }

                    // When one run is a prefix of the other, the longer run sorts after. For "ab1"
                    // against "abc", x's run "ab" ends first, so the result is -1.
                    if (tempIndexY > lastChunkIndexInY && tempIndexX <= lastChunkIndexInX)
                        return 1;

                    if (tempIndexX > lastChunkIndexInX && tempIndexY <= lastChunkIndexInY)
                        return -1;
                }

                // Both runs matched, so both indexes move past them to the next run.
                indexX = lastChunkIndexInX + 1;
                indexY = lastChunkIndexInY + 1;
            }

            // One string has run out of characters; the one with fewer characters left sorts
            // first. "a" against "a1" leaves 0 and 1, giving -1.
            return (lengthX - indexX).CompareTo(lengthY - indexY);
        }

        /// <summary>
        /// Returns the index just past the run that begins at start, where a run is characters that
        /// are all digits or all non-digits. For "ab12" from 0 this gives 2.
        /// </summary>
        internal static int GetChunkEnd(int start, string subject)
        {
            var index = start;
            while (index < subject.Length && char.IsDigit(subject[index]) == char.IsDigit(subject[start]))
            {
                index++;
            }

            return index;
        }
    }
}
