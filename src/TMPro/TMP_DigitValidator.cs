using System;
using UnityEngine;
namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Custom text input validation function that accepts digits only
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Only ASCII 0–9 are accepted. The method appends the character and moves the caret
            // itself, and returning char 0 rejects the input.
            if (ch >= '0' && ch <= '9')
            {
                text += ch;
                pos += 1;
                return ch;
            }

            return (char)0;
        }
    }
}
