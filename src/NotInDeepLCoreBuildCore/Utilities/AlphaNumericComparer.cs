namespace DeepL.Utilities
{
    using System.Collections.Generic;
    using Extensions;

    internal class AlphaNumericComparer : IAlphaNumericComparer
    {
        public int Compare(string x, string y)
        {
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

                var firstDigitIndexInX = GetChunk(indexX, x) - 1; // last index of the current chunk in x
                var firstDigitIndexInY = GetChunk(indexY, y) - 1; // last index of the current chunk in y

                if (char.IsDigit(x[indexX]) && char.IsDigit(y[indexY]))
                {
                    var xChunkLength = firstDigitIndexInX - indexX + 1;
                    var yChunkLength = firstDigitIndexInY - indexY + 1;
                    if (xChunkLength < yChunkLength)
                        return -1;
                    if (xChunkLength > yChunkLength)
                        return 1;

                    for (int indexInXChunk = indexX, indexInYChunk = indexY;
                         indexInXChunk <= firstDigitIndexInX && indexInYChunk <= firstDigitIndexInY;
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
                    for (; tempIndexX <= firstDigitIndexInX && tempIndexY <= firstDigitIndexInY;
                         tempIndexX++, tempIndexY++)
                    {
                        var comparison = Comparer<char>.Default.Compare(x[tempIndexX], y[tempIndexY]);
                        if (comparison != 0)
                            return comparison;
                    }

                    if (tempIndexY > firstDigitIndexInY && tempIndexX <= firstDigitIndexInX)
                        return 1;

                    if (tempIndexX > firstDigitIndexInX && tempIndexY <= firstDigitIndexInY)
                        return -1;
                }

                indexX = firstDigitIndexInX + 1;
                indexY = firstDigitIndexInY + 1;
            }

            return (lengthX - indexX).CompareTo(lengthY - indexY);
        }

        internal static int GetChunk(int start, string subject)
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
