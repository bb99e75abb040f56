/*
 * Builds random strings from a given character set.
 */
using System;

namespace calbevel.Extensions
{
    public static class RandomExtensions
    {
        private static Random rd = new Random();
        public static string Randomize(this string allowedChars, int stringLength)
        {
            var chars = new char[stringLength];

            for (int i = 0; i < stringLength; i++)
            {
                // Each character is drawn uniformly from allowedChars, so "ab" with length 3 might
                // give "bab"; a length of 0 gives "".
                chars[i] = allowedChars[rd.Next(0, allowedChars.Length)];
            }
            return new string(chars);
        }
    }
}
