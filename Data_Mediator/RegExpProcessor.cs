using System;

namespace Data_Mediator
{
    public partial class RegExpProcessor
    {
        // Parses a reg exp and stores each of its match strings as the sub-specs that CheckMatch reads:
        // '*' followed by text (any run, then the text), '?' (any one character) or 'e' followed by text (exact text)
        private bool ParseAndStoreRegExp(string regExp)
        {
            if (!ParseRegExp(regExp)) return false;

            ((ParseItem)parseItems[nofExtItems]).expOffset = nofSpecs;

            foreach (string str in extractedParseStrings)
            {
                int subSpec = 0;
                string text = "";
                Char type = 'e';

                // Runs one step past the end so that trailing text is flushed. For example,
                // "a*b?c" stores "ea", "*b", "?", "ec", then null.
                for (int i = 0; i <= str.Length; i++)
                {
                    if (i == str.Length || str[i] == '*' || str[i] == '?')
                    {
                        // A '*' is kept even with no text after it, so a trailing '*' stores a
                        // bare "*".
                        if (type == '*' || text.Length > 0) match[nofSpecs][subSpec++] = type + text;
                        if (i < str.Length && str[i] == '?') match[nofSpecs][subSpec++] = "?";
                        type = (i < str.Length && str[i] == '*') ? '*' : 'e';
                        text = "";
                    }
                    else
                        text += str[i];
                }
                // The null marks the end of this spec's sub-specs.
                match[nofSpecs][subSpec] = null;
                nofSpecs++;
            }

            return true;
        }
    }
}
