/*
 * Holds the settings and state objects of an analyzer application, together with a small boolean
 * matcher for text. Application options load from and save to an XML config file through
 * XmlHandler. UIParams, DbSetting and the map parameter classes carry session state, and their
 * ShallowCopy and Clone methods decide which lists a copy shares. RegExpProcessor turns an
 * expression of literals joined by NOT, AND, OR and parentheses into a token string. CheckMatch
 * then walks each parsed item through the recursive CheckMatchElement, which calls the wildcard
 * matcher once per literal token, so parsing must come before matching.
 */
using System;

namespace Data_Mediator
{
    /// <summary>
    /// Field initialisers give a fresh instance its defaults before LoadAppConfig fills it.
    /// </summary>
    public class AppParameters
    {
        public AbstractionLevel somCreationAbstractionLevel = AbstractionLevel.SemiAutomatic;
        public bool keepAspRatio = true;
        public bool somCreationSkipIntroInWizard;
        public bool checkVisualizationOnClick = true;
        public bool showNeuronDataAsTooltip;
        public bool enableInfoOnGfxArea = true;
        public bool showPrmLevLabelAsTooltip = true;
        public bool showNeuronXYAsTooltip = true;
        public bool performClusterDetectionUponSomCreation;
        public bool showNeuronContextDataAsTooltip = true;

        public AppParameters()
        {
        }

        /// <summary>
        /// Reads the options from SOM_Analyzer.config, a relative path that resolves against the
        /// process's current directory; passing by ref permits XmlHandler.Load to assign a new
        /// object to the caller's variable.
        /// </summary>
        public static void LoadAppConfig(ref AppParameters appParams)
        {
            XmlHandler xmlHandler = new XmlHandler();

            xmlHandler.Load("SOM_Analyzer.config", ref appParams);
        }

        /// <summary>
        /// Writes to the same relative file name LoadAppConfig reads, so both must run with the
        /// same current directory for settings to round-trip.
        /// </summary>
        public static void SaveAppConfig(ref AppParameters appParams)
        {
            XmlHandler xmlHandler = new XmlHandler();

            xmlHandler.Save("SOM_Analyzer.config", ref appParams);
        }

        // Shallow copy
        public AppParameters ShallowCopy()
        {
            // MemberwiseClone copies each field; changing the copy's bool flags leaves the
            // original unchanged.
            return (AppParameters) MemberwiseClone();
        }
    }

    /// <summary>
    /// One parsed expression: tokenizedFlow is the token string from TokenizeRegExp, and expOffset
    /// is the first match-table row its literals use in CheckMatch; it starts at -1.
    /// </summary>
    public class ParseItem
    {
        public int expOffset = -1;
        public string tokenizedFlow = "";
    }

    public partial class RegExpProcessor
    {
        private const int MaxNofSpecs = 50;    // Max number of match expressions to be processed
        private const int MaxNofSubSpecs = 50; // Max number of subitems per match expression

        /// <summary>
        /// Bit flags summed into logicalOp entries; NOT can be set together with AND or OR, so a
        /// negated OR rule stores 1 + 4 = 5.
        /// </summary>
        private const int OpNot = 0x1;
        private const int OpAnd = 0x2;
        private const int OpOr = 0x4;

        // Member variables
        private bool matchStringsInArray;
        /// <summary>
        /// Match table with MaxNofSubSpecs wildcard sub-specs per row; each non-empty sub-spec
        /// starts with a type character '*', '?' or 'e' followed by its text, and the first null or
        /// empty entry ends the row's pattern.
        /// </summary>
        private string[][] match;
        /// <summary>
        /// Per-rule flag sets, allocated only in rule-list mode; otherwise it stays null and
        /// CheckMatch never reads it, because it only does so when matchStringsInArray is set.
        /// </summary>
        private int[] logicalOp;
        private int nofSpecs;
        /// <summary>
        /// Parse result per constructor input, read back through GetParseStatus.
        /// </summary>
        private bool[] parseStatus;

        /// <summary>
        /// Starts at -1. ParseRegExp uses it as the index of the item it has just appended, and
        /// CheckMatch uses it as the number of items to evaluate.
        /// </summary>
        private int nofExtItems = -1;
        private System.Collections.ArrayList parseItems = new System.Collections.ArrayList();
        /// <summary>
        /// Literal texts collected by TokenizeRegExp in order of appearance; ParseRegExp clears it
        /// before each parse, so it holds only the latest expression's literals.
        /// </summary>
        private System.Collections.ArrayList extractedParseStrings = new System.Collections.ArrayList();

        /// <summary>
        /// Allocates the full MaxNofSpecs by MaxNofSubSpecs table up front, 2500 slots, so later
        /// code can fill any row without resizing; inArray selects rule-list mode, in which
        /// CheckMatch combines per-rule results through logicalOp.
        /// </summary>
        private RegExpProcessor(bool inArray)
        {
            matchStringsInArray = inArray;

            match = new string[MaxNofSpecs][];

            for (int i = 0; i < MaxNofSpecs; i++)
            {
                match[i] = new string[MaxNofSubSpecs];
            }

            if (matchStringsInArray) logicalOp = new int[MaxNofSpecs];
            parseStatus = new bool[MaxNofSpecs];
        }

        /// <summary>
        /// Builds a processor for a single expression; its parse result lands in slot 0 of
        /// parseStatus.
        /// </summary>
        public RegExpProcessor(string regExp) : this(false)
        {
            nofSpecs = 0;
            parseStatus[0] = ParseAndStoreRegExp(regExp);
            nofExtItems++;
        }

        /// <summary>
        /// Builds a processor from a list of DataSelectionItem rules. parseStatus[k] records
        /// whether the k-th rule parsed, and only rules that parse get logicalOp flags.
        /// </summary>
        public RegExpProcessor(System.Collections.ArrayList dataSelectionItems) : this(true)
        {
            nofSpecs = 0;
            int count = 0;
            foreach (DataSelectionItem item in dataSelectionItems)
            {
                if (parseStatus[count++] = ParseAndStoreRegExp(item.regExp))
                {
                    // The entry at nofExtItems, as it stands after the parse call, gets the flags:
                    // NOT adds 1, AND adds 2 and OR adds 4, so an AND NOT rule stores 3.
                    logicalOp[nofExtItems] = item.notOp ? OpNot : 0;
                    logicalOp[nofExtItems] += item.logicalOp == AdvOpLogicalOperation.And ? OpAnd : 0;
                    logicalOp[nofExtItems] += item.logicalOp == AdvOpLogicalOperation.Or ? OpOr : 0;
                }
            }

            nofExtItems++;
        }

        /// <summary>
        /// index follows the order of the constructor input; slots never written read as false, the
        /// array default.
        /// </summary>
        public bool GetParseStatus(int index)
        {
            return parseStatus[index];
        }

        /// <summary>
        /// Evaluates every parsed item against str in order. In rule-list mode each result is
        /// negated when its NOT bit is set and folded left to right into contextMatch without
        /// precedence: rules A, OR B, AND NOT C give (A or B) and not C. After the first rule, a
        /// rule with neither an AND nor an OR bit leaves the total unchanged. In single mode the
        /// last item's result is returned.
        /// </summary>
        public bool CheckMatch(string str)
        {
            bool match = false;
            bool contextMatch = false;
            string errorStr = "";

            for (int i = 0; i < nofExtItems; i++)
            {
                errorStr = "";
                // expOffset selects this item's first match-table row; the recursive evaluator
                // consumes one row per literal from there.
                match = CheckMatchElement(str, i, ((ParseItem)parseItems[i]).expOffset, ref errorStr);
                // A syntax error in the token string is reported in a message box, and that item
                // then does not change contextMatch.
                if (errorStr != "")
                {
                    System.Windows.Forms.MessageBox.Show("Reg exp processor internal error: " + errorStr, "Error",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {
                    if (matchStringsInArray)
                    {
                        if ((logicalOp[i] & OpNot) != 0) match = !match;
                        if (i == 0)
                            contextMatch = match;
                        else
                        {
                            if ((logicalOp[i] & OpAnd) != 0) contextMatch &= match;
                            else if ((logicalOp[i] & OpOr) != 0) contextMatch |= match;
                        }
                    }
                }
            }

            if (!matchStringsInArray) return match;
            else return contextMatch;
        }

        // This function checks if substring matches str (all indices start from 0)
        private bool CheckMatch(string str, int index)
        {
            int subSpec;
            int textLength, found, count;
            Char type = ' ';    // '*' '?' 'e' or ' ' for none

            for (subSpec = count = 0; subSpec < MaxNofSubSpecs; subSpec++)
            {
                if (match[index][subSpec] != null && match[index][subSpec].Length > 0)
                {
                    // Length of the text after the type character.
                    textLength = match[index][subSpec].Length - 1;
                    switch (match[index][subSpec][0])
                    {
                        case '*':
                            if (count >= str.Length) return false;
                            // A bare '*' keeps type '*' so the end marker accepts any unmatched
                            // remainder; a '*' with text counts as an exact-text step for that
                            // check.
                            if (textLength > 0) type = 'e'; else type = '*';
                            if ((found = str.Substring(count).IndexOf(match[index][subSpec].Substring(1))) < 0) return false;
                            else count += found + textLength;
                            break;
                        case '?':
                            type = '?';
                            // Fails once the single-character step would move past the end of str.
                            if (++count > str.Length) return false;
                            break;
                        case 'e':	// _.*_X__
                            type = 'e';
                            // Needs at least textLength characters left from count.
                            if (count >= str.Length || str.Length - count < textLength) return false;
                            // The slice has the same length as the text, so IndexOf is
                            // non-negative only when the two are equal.
                            if (str.Substring(count, textLength).IndexOf(match[index][subSpec].Substring(1)) < 0)
                            {
                                count++;
                                // Setting -1 lets the loop increment restart at sub-spec 0 with
                                // count advanced by one, retrying the row one character later.
                                subSpec = -1; type = ' ';
                            }
                            else count += textLength;
                            break;
                    }
                }
                else
                {
                    // An empty entry ends the row. Characters still left in str are accepted only
                    // after a bare '*'; otherwise the row is applied again from the current
                    // position.
                    if (count < str.Length && type != '*')
                    {
                        subSpec = -1; type = ' ';
                    }
                    else
                        return true; // end of string to be matched
                }
            }
            // Reached only when all MaxNofSubSpecs entries are non-empty and were passed without
            // an end marker.
            return false;
        }

        // New tokenized regexp parser

        public bool ParseRegExp(string regExp)
        {
            extractedParseStrings.Clear();

            parseItems.Add(new ParseItem());
            nofExtItems++;

            if (!TokenizeRegExp(regExp, ref ((ParseItem)parseItems[nofExtItems]).tokenizedFlow))
            {
                parseItems.RemoveAt(nofExtItems);
                nofExtItems--;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns regExp into one-character tokens: 'N', 'A' and 'O' for NOT, AND and OR, '(' and
        /// ')' for grouping, and 's' for each literal, whose text goes to extractedParseStrings.
        /// Example: NOT (abc OR "x y") yields N(sOs) with literals abc and x y. Failures show a
        /// message box and return false.
        /// </summary>
        private bool TokenizeRegExp(string regExp, ref string tokenFlow)
        {
            tokenFlow = "";

            string str = "";
            bool strActive = false;
            bool quotes = false;
            int nofOpenParentheses = 0;

            for (int i = 0; i < regExp.Length; i++)
            {
                // Keywords match case-insensitively and only while no literal is open, and each
                // must be followed by a space, ')' or the end of input, so text such as ORANGE
                // stays a literal.
                if (!strActive)
                {
                    if (regExp.Length - i >= 4 && regExp.Substring(i, 4).ToUpper() == "NOT ")
                    {
                        tokenFlow += 'N';
                        i += 3;
                        continue;
                    }
                    else if (regExp.Length - i >= 4 && regExp.Substring(i, 4).ToUpper() == "NOT)")
                    {
                        // Skipping only two characters leaves the ')' for the next iteration,
                        // which emits it as a closing parenthesis.
                        tokenFlow += 'N';
                        i += 2;
                        continue;
                    }
                    else if (regExp.Length - i == 3 && regExp.Substring(i, 3).ToUpper() == "NOT")
                    {
                        tokenFlow += 'N';
                        i += 2;
                        continue;
                    }
                    else if (regExp.Length - i >= 4 && regExp.Substring(i, 4).ToUpper() == "AND ")
                    {
                        tokenFlow += 'A';
                        i += 3;
                        continue;
                    }
                    else if (regExp.Length - i >= 4 && regExp.Substring(i, 4).ToUpper() == "AND)")
                    {
                        tokenFlow += 'A';
                        i += 2;
                        continue;
                    }
                    else if (regExp.Length - i == 3 && regExp.Substring(i, 3).ToUpper() == "AND")
                    {
                        tokenFlow += 'A';
                        i += 2;
                        continue;
                    }
                    else if (regExp.Length - i >= 3 && regExp.Substring(i, 3).ToUpper() == "OR ")
                    {
                        tokenFlow += 'O';
                        i += 2;
                        continue;
                    }
                    else if (regExp.Length - i >= 3 && regExp.Substring(i, 3).ToUpper() == "OR)")
                    {
                        tokenFlow += 'O';
                        i = i + 1;
                        continue;
                    }
                    else if (regExp.Length - i == 2 && regExp.Substring(i, 2).ToUpper() == "OR")
                    {
                        tokenFlow += 'O';
                        i = i + 1;
                        continue;
                    }
                }
                if (regExp.Length - i >= 2)
                {
                    // A backslash followed by a quote or a backslash adds the second character to
                    // the literal, opening an unquoted literal if none is active, and consumes
                    // both characters.
                    if (regExp.Substring(i, 2) == "\\\"" || regExp.Substring(i, 2) == "\\\\")
                    {
                        if (!strActive)
                        {
                            tokenFlow += 's';
                            strActive = true;
                            quotes = false;
                        }
                        str += regExp[i + 1];
                        i++;
                        continue;
                    }
                }
                switch (regExp[i])
                {
                    case '(':
                        if (!strActive)
                        {
                            tokenFlow += regExp[i];
                            nofOpenParentheses++;
                        }
                        else
                            str += regExp[i];
                        break;
                    case ')':
                        // Inside quotes ')' is literal text; otherwise it closes any open unquoted
                        // literal and is emitted as a token, so abc) yields s then ).
                        if (quotes)
                            str += regExp[i];
                        else
                        {
                            if (strActive) extractedParseStrings.Add(str);
                            strActive = false;
                            str = "";
                        }
                        if (!strActive)
                        {
                            tokenFlow += regExp[i];
                            // The count may dip below zero partway through; only the final balance
                            // is checked after the loop.
                            nofOpenParentheses--;
                        }
                        break;
                    // A quote opens a literal when none is open; when a literal is open, quoted or
                    // not, a quote closes it.
                    case '"':
                        if (!strActive)
                        {
                            tokenFlow += 's';
                            strActive = true;
                            quotes = true;
                        }
                        else
                        {
                            strActive = quotes = false;
                            extractedParseStrings.Add(str);
                            str = "";
                        }
                        break;
                    // Unquoted literals end at a space; spaces between tokens are otherwise
                    // dropped.
                    case ' ':
                        if (strActive)
                        {
                            if (quotes)
                                str += regExp[i];
                            else
                            {
                                strActive = false;
                                extractedParseStrings.Add(str);
                                str = "";
                            }
                        }
                        break;
                    default:
                        if (!strActive)
                        {
                            tokenFlow += 's';
                            strActive = true;
                            quotes = false;
                        }
                        str += regExp[i];
                        break;
                }
            }

            // An unclosed quote fails the whole parse and its partial literal is not stored; an
            // unquoted literal still open at the end is stored.
            if (quotes)
            {
                System.Windows.Forms.MessageBox.Show("Reg exp processor: Tokenizer failure. " +
                    "Literal [" + str + "] opened with \" must also be closed with \".", "Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            else if (strActive)
                extractedParseStrings.Add(str);

            if (nofOpenParentheses != 0)
            {
                System.Windows.Forms.MessageBox.Show("Reg exp processor: Tokenizer failure. " +
                    "The number of opening and closing parentheses must be the same.", "Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Entry point for one item: it starts at token 0, and matchStrIndex is taken by value, so
        /// advancing the row counter during recursion does not change the item's expOffset.
        /// </summary>
        private bool CheckMatchElement(string str, int parseIndex, int matchStrIndex, ref string errorStr)
        {
            int startPos = 0;
            return CheckMatchElement(str, parseIndex, ref matchStrIndex, ref startPos, ref errorStr);
        }

        /// <summary>
        /// Evaluates tokens from startPos until a ')' or the end, strictly left to right, with no
        /// precedence between AND and OR. NOT sets op, which negates the next literal or group, and
        /// prevOp decides how each operand folds into match. Example: tokens sAN(sOs) with literal
        /// results true, false, false give true and not (false or false), which is true.
        /// </summary>
        private bool CheckMatchElement(string str, int parseIndex, ref int matchStrIndex,
            ref int startPos, ref string errorStr)
        {
            // Recursive function with parentheses in reg exp cause recursive call of the function

            bool op = false;
            char prevOp = ' ';
            char prevToken = ' ';
            bool match = false;
            bool subMatch = false;
            string tokenFlow = ((ParseItem)parseItems[parseIndex]).tokenizedFlow;

            for (int i = startPos; i < tokenFlow.Length; i++)
            {
                switch (tokenFlow[i])
                {
                    case '(':
                        // A group directly after a literal or another group has no operator before
                        // it.
                        if (prevToken == ')' || prevToken == 's')
                        {
                            errorStr = "Operator expected before '('";
                            return false;
                        }
                        // The recursive call starts inside the group and shares startPos and
                        // matchStrIndex by reference, so literals inside the group consume match
                        // rows in order.
                        startPos = i + 1;
                        if (startPos >= tokenFlow.Length)
                        {
                            errorStr = "Tokens consumed unexpectedly. Tokens expected after '('";
                            return false;
                        }
                        subMatch = CheckMatchElement(str, parseIndex, ref matchStrIndex, ref startPos, ref errorStr);
                        if (errorStr != "") return false;
                        else
                        {
                            if (op) subMatch = !subMatch;
                            op = false;
                            switch (prevOp)
                            {
                                case ' ':
                                    match = subMatch;
                                    break;
                                case 'A':
                                    match &= subMatch;
                                    break;
                                case 'O':
                                    match |= subMatch;
                                    break;
                            }
                        }
                        // startPos now points at the group's ')'; the loop increment moves past
                        // it, and prevToken becomes ')' for the next syntax check.
                        i = startPos;
                        break;
                    case ')':
                        // Reaching ')' ends this group and stores its position in startPos for the
                        // caller; an empty group or a dangling operator before it is an error.
                        if (prevToken == '(')
                        {
                            errorStr = "Expression expected within '()'";
                            return false;
                        }
                        else if (prevToken == 'N' || prevToken == 'A' || prevToken == 'O')
                        {
                            errorStr = "Match string expected before ')'";
                            return false;
                        }
                        // Done with current group of operators
                        startPos = i;
                        return match;
                    case 's':
                        if (prevToken == 's')
                        {
                            errorStr = "Operator expected before match string";
                            return false;
                        }
                        // Each literal uses the next match-table row and advances the shared row
                        // counter.
                        subMatch = CheckMatch(str, matchStrIndex++);
                        if (op) subMatch = !subMatch;
                        op = false;
                        switch (prevOp)
                        {
                            case ' ':
                                match = subMatch;
                                break;
                            case 'A':
                                match &= subMatch;
                                break;
                            case 'O':
                                match |= subMatch;
                                break;
                        }
                        break;
                    case 'N':
                        // NOT is allowed only at the start of a group or after AND or OR, so a NOT
                        // directly after a literal is rejected.
                        if (prevToken != 'A' && prevToken != 'O' && prevToken != ' ')
                        {
                            errorStr = "Operator 'AND' or 'OR' expected before 'NOT'";
                            return false;
                        }
                        op = true;
                        break;
                    case 'A':
                        if (prevToken == 'N' || prevToken == 'A' || prevToken == 'O')
                        {
                            errorStr = "Match string expected before 'AND'";
                            return false;
                        }
                        // prevOp stays set until the next operator, so every later operand in the
                        // group folds with it.
                        prevOp = 'A';
                        break;
                    case 'O':
                        if (prevToken == 'N' || prevToken == 'A' || prevToken == 'O')
                        {
                            errorStr = "Match string expected before 'OR'";
                            return false;
                        }
                        prevOp = 'O';
                        break;
                    default:
                        errorStr = "Unrecognized token " + tokenFlow[i] + " encountered";
                        return false;
                }
                prevToken = tokenFlow[i];
            }

            // A trailing operator or NOT leaves no operand and is an error.
            if (prevToken == 'N' || prevToken == 'A' || prevToken == 'O')
            {
                errorStr = "Match string expected at the end of expression";
                return false;
            }

            return match;
        }
    }

    /// <summary>
    /// Colour held as separate int channels; GetCol builds an opaque Color, and Color.FromArgb
    /// throws ArgumentException if any channel is outside 0 to 255.
    /// </summary>
    public class MyColor
    {
        public int R;
        public int G;
        public int B;

        public System.Drawing.Color GetCol
        {
            get { return System.Drawing.Color.FromArgb(R, G, B); }
        }

        /// <summary>
        /// Copies only the red, green and blue channels; alpha is dropped, so GetCol returns full
        /// opacity.
        /// </summary>
        public void SetCol(System.Drawing.Color col)
        {
            R = col.R;
            G = col.G;
            B = col.B;
        }
    }

    /// <summary>
    /// Default palette; a freshly built ColorDefs holds a separate MyColor per field.
    /// </summary>
    public class ColorDefs
    {
        public MyColor cellContour = new MyColor();
        public MyColor background = new MyColor();
        public MyColor operatingPoint = new MyColor();
        public MyColor trajectory = new MyColor();
        public MyColor visualizationInfo = new MyColor();
        public MyColor neuronSelector = new MyColor();
        public MyColor sliceFrame = new MyColor();
        public MyColor sliceSelector = new MyColor();
        public MyColor clusterLabels = new MyColor();
        public MyColor neuronLabels = new MyColor();
        public MyColor dataValues = new MyColor();

        public ColorDefs()
        {
            cellContour.SetCol(System.Drawing.Color.Gray);
            background.SetCol(System.Drawing.Color.DimGray);
            operatingPoint.SetCol(System.Drawing.Color.Gold);
            trajectory.SetCol(System.Drawing.Color.GreenYellow);
            visualizationInfo.SetCol(System.Drawing.Color.White);
            neuronSelector.SetCol(System.Drawing.Color.LightCyan);
            sliceFrame.SetCol(System.Drawing.Color.Black);
            sliceSelector.SetCol(System.Drawing.Color.LightBlue);
            clusterLabels.SetCol(System.Drawing.Color.White);
            neuronLabels.SetCol(System.Drawing.Color.White);
            dataValues.SetCol(System.Drawing.Color.White);
        }
    }

    public class WizardParams
    {
        public Wizard_ClassificationAccuracy classificationAccuracy;
        public Wizard_GeneralizationPower generalizationPower;
        public Wizard_CreationSpeed creationSpeed;
    }

    /// <summary>
    /// Session UI state. selectedVisItem is an index into visualizations or -1, and sliceCount
    /// counts the items that are checked or selected, the same rule UpdateSliceCount uses when it
    /// recomputes.
    /// </summary>
    public class UIParams
    {
        public AcceptanceLevel accLevel;
        public bool dataSourceDb = true;
        public bool detectSOMParamsAuto = true;
        public bool useSomeDbTraDataForAcc = true;
        public int nofSomeDbTraData = -1;
        public string dbTrainFile = "c:\\soman-tra-db.dat";
        public string fileTrainFile = "";
        public string dbAcceptFile = "c:\\soman-acc-db.dat";
        public string fileAcceptFile = "";
        public string dbUsageFile = "c:\\soman-use-db.dat";
        public string fileUsageFile = "";
        public bool detectSOMAcceptAuto = true;
        public string saveFile = "";
        public string saveSOMFile = "";
        public ColorDefs visColors = new ColorDefs();
        public int clusterPruneCount = 3;
        public double clusterDistThreshold = 0.12;
        public double clusterDistAmount = 0.6;
        public bool clusterDetShowLabels = true;
        public bool clusterDetectionCalculated;
        public int clusterDetCount;
        /// <summary>
        /// Labels kept by position; ReplaceClusterLabel expects an index already in range.
        /// </summary>
        public System.Collections.ArrayList clusterLabels = new System.Collections.ArrayList();

        public bool somUsageOnline = true;
        public bool somUsageDataSourceDb = true;
        public bool somRunning;
        public bool processAllOfflineDataAfterLoading;
        public bool trajStopped = true;
        public bool clearBMUHistogramBeforeUsage = true;

        public int neuronSelector = -1;
        public System.Collections.ArrayList prmLevelLabels = new System.Collections.ArrayList();
        public int sliceCount = 1;      // Computed based on "visualizations" list
        public bool isPrmLevLabelEdited;
        public System.Collections.ArrayList importedPrmLevelLabels = new System.Collections.ArrayList();


        public System.Collections.ArrayList visualizations = new System.Collections.ArrayList();
        public int selectedVisItem = -1;

        public DateTime sampTime = DateTime.MinValue;

        public string[] neuronLabels;
        public string[] findBMUDataVector;
        public bool sampDataFound;

        public void AddClusterLabel(string label)
        {
            clusterLabels.Add(label);
        }

        /// <summary>
        /// RemoveAt followed by Insert keeps the label at the same position; an index outside the
        /// list makes RemoveAt throw ArgumentOutOfRangeException.
        /// </summary>
        public void ReplaceClusterLabel(int index, string label)
        {
            clusterLabels.RemoveAt(index);
            clusterLabels.Insert(index, label);
        }

        /// <summary>
        /// Marks the labels as edited whenever one is inserted, at any index.
        /// </summary>
        public void InsertPrmLevelLabel(int index, string prmLevLabel)
        {
            isPrmLevLabelEdited = true;
            prmLevelLabels.Insert(index, prmLevLabel);      // Add to epoch source data
        }

        public void AddImportedPrmLevel(string prmLevLabel)
        {
            importedPrmLevelLabels.Add(prmLevLabel);
        }

        /// <summary>
        /// Resets sliceCount to 0, below the field's initial 1, since no visualization remains.
        /// </summary>
        public void ClearVisualizations()
        {
            selectedVisItem = -1;      // Unselect
            sliceCount = 0;
            visualizations.Clear();
        }

        /// <summary>
        /// Inserts a new item and shifts the selected index when the insertion lands at or before
        /// it: with selectedVisItem 2, inserting an unselected item at 1 moves it to 3. Only the
        /// new item's own flags affect sliceCount.
        /// </summary>
        public void InsertVisualization(int index, string name, VisType type, 
            int prmLevel, bool isChecked, bool isSelected)
        {
            VisItem visItem = new VisItem();

            visItem.name = name;
            visItem.type = type;
            visItem.prmLevel = prmLevel;
            visItem.isChecked = isChecked;
            visItem.isSelected = isSelected;
            visualizations.Insert(index, visItem);
            if (isSelected) selectedVisItem = index;
            else if (index <= selectedVisItem) selectedVisItem++;
            if (isChecked || isSelected) sliceCount++;
        }

        /// <summary>
        /// Shifts the selected index down when an earlier item is removed; sliceCount is not
        /// adjusted here, and UpdateSliceCount can recompute it afterwards.
        /// </summary>
        public void RemoveVisualization(int index)
        {
            visualizations.RemoveAt(index);
            if (selectedVisItem > index) selectedVisItem--;
        }

        /// <summary>
        /// Needs a valid selectedVisItem, because with -1 the ArrayList indexer throws
        /// ArgumentOutOfRangeException. Clears the old item's selected flag before setting the new
        /// one.
        /// </summary>
        public void SelectVisualization(int index)
        {
            ((VisItem) visualizations[selectedVisItem]).isSelected = false;
            ((VisItem) visualizations[index]).isSelected = true;
            selectedVisItem = index;
        }

        /// <summary>
        /// Same as the three-argument form, with the selection moved to index.
        /// </summary>
        public void ChangeVisualizationFlags(int index, bool isChecked)
        {
            ChangeVisualizationFlags(index, isChecked, true);
        }

        /// <summary>
        /// Adjusts sliceCount from the item's previous isChecked value, not the new argument, then
        /// stores the new flag and, when updateSelection is set, moves the selection to index. Like
        /// SelectVisualization it reads visualizations[selectedVisItem], so it needs a valid
        /// selection.
        /// </summary>
        public void ChangeVisualizationFlags(int index, bool isChecked, bool updateSelection)
        {
            VisItem v = (VisItem)visualizations[index];

            // First keep track of selection or deselection on the number of displayed visualizations

            if (index != selectedVisItem)
            {
                if (((VisItem)visualizations[selectedVisItem]).isChecked && updateSelection != false)
                {
                    // The current visualization is selected and active
                    // Keep track on new selection

                    if (v.isChecked == false) sliceCount++;
                }
                else
                {
                    // The current visualization is deselected or non-active
                    // Keep track on new selection

                    if (v.isChecked == true && sliceCount > 1) sliceCount--;
                }
            }
            v.isChecked = isChecked;
            if (updateSelection)
            {
                ((VisItem)visualizations[selectedVisItem]).isSelected = false;
                v.isSelected = true;
                selectedVisItem = index;
            }
            visualizations[index] = v;
        }

        /// <summary>
        /// Recomputes sliceCount from scratch with the rule InsertVisualization applies
        /// incrementally: an item counts when it is checked or selected.
        /// </summary>
        public void UpdateSliceCount()
        {
            sliceCount = 0;
            foreach (VisItem item in visualizations)
            {
                if (item.isChecked || item.isSelected) sliceCount++;
            }
        }
    }

    /// <summary>
    /// One visualization entry; display flags default to shown except data values and grid.
    /// </summary>
    public class VisItem
    {
        public string name = "";
        public VisType type;
        public bool isChecked = true;
        public int prmLevel;
        public bool isSelected = true;
        public bool showTrajectory = true;
        public bool showNeuronJoints = true;
        public bool showNeuronLabels = true;
        public bool showPalette = true;
        public bool showData;
        public bool showGrid;
    }

    public class FilterColumnItem
    {
        public string name = "";
        public bool isIncluded = true;
    }

    public class UniqueColumnItem
    {
        public string name = "";
        public bool sortAsc = true;
    }

    /// <summary>
    /// DbSetting.AddConstantColumn does not set requireOnTarget, so DbSetting.Clone copies it
    /// separately.
    /// </summary>
    public class ConstantColumnItem
    {
        public string name = "";
        public string constValue = "";
        public bool requireOnTarget;
    }

    /// <summary>
    /// One selection rule; notOp and logicalOp become the NOT, AND and OR flags RegExpProcessor
    /// reads, and GetDataSelectionItemAsString renders them as text.
    /// </summary>
    public class DataSelectionItem
    {
        public AdvOpLogicalOperation logicalOp;
        public bool notOp;
        public string regExp;
    }

    public class DataContextItem
    {
        public string name = "";
        public bool useJoinOpSuffix;
        public System.Collections.ArrayList dataSelectionItems = new System.Collections.ArrayList();

        // Copy with its own list of rules (the rules are replaced, never changed in place)
        public DataContextItem Clone()
        {
            DataContextItem tmp = (DataContextItem)this.MemberwiseClone();

            // ArrayList.Clone is shallow, so both copies hold the same DataSelectionItem objects.
            tmp.dataSelectionItems = (System.Collections.ArrayList)dataSelectionItems.Clone();
            return tmp;
        }

        /// <summary>
        /// Renders a rule in the keyword syntax TokenizeRegExp accepts. The first rule omits its
        /// operator, and any logicalOp other than Or reads as AND; for example, rule 1 with Or,
        /// notOp and regExp abc gives OR NOT (abc).
        /// </summary>
        public string GetDataSelectionItemAsString(int index)
        {
            DataSelectionItem item = (DataSelectionItem)dataSelectionItems[index];
            string lop = "AND ";
            if (item.logicalOp == AdvOpLogicalOperation.Or) lop = "OR ";
            return "" +
                (index == 0 ? "" : lop) +
                (item.notOp ? "NOT (" : "(") +
                item.regExp + ")";
        }
    }

    public class EffectiveColumnItem
    {
        public string name = "";
        public int maxDataDim = 50;
        public bool replaceMissingComponents;
        public string replaceComponentsWith = "";
        public AdvOpIndexBuildMethod indexTableBuildMethod;
        public string sourceCol = "";
        public string dbName = "";
        public string tableName = "";
        public string targetCol = "";
        public string targetPrmNameCol = "";
        public string targetAddPrmInfoCol = "";
        public DataContextItem generalDataSelectionRules = new DataContextItem();
        public System.Collections.ArrayList dataContexts = new System.Collections.ArrayList();

        /// <summary>
        /// targetAddPrmInfoCol is optional; only the other two columns must be non-empty.
        /// </summary>
        public bool IsTargetSet()
        {
            return (targetCol != "" && targetPrmNameCol != "");
        }

        public void RemoveTargetDataDependency()
        {
            targetCol = targetPrmNameCol = targetAddPrmInfoCol = "";
        }

        /// <summary>
        /// True when general rules or any data context exist, even if that context holds no rules.
        /// </summary>
        public bool IsDataSelectionCriteriaSet()
        {
            return (generalDataSelectionRules.dataSelectionItems.Count > 0) ||
                (dataContexts.Count > 0);
        }

        public void RemoveDataSelectionCriteria()
        {
            generalDataSelectionRules.dataSelectionItems.Clear();
            dataContexts.Clear();
        }

        /// <summary>
        /// Appends the rule to the general rules and returns its text form, rendered with its own
        /// list index, so only the first rule in the list lacks an operator.
        /// </summary>
        public string AddGeneralDataSelectionRule(AdvOpLogicalOperation logicalOp, bool notOp, string regExp)
        {
            DataSelectionItem item = new DataSelectionItem();

            item.logicalOp = logicalOp;
            item.notOp = notOp;
            item.regExp = regExp;
            generalDataSelectionRules.dataSelectionItems.Add(item);

            return generalDataSelectionRules.GetDataSelectionItemAsString(generalDataSelectionRules.dataSelectionItems.Count - 1);
        }

        /// <summary>
        /// RemoveAt followed by Insert swaps in a new object at the same position, so clones
        /// sharing the old item keep it unchanged.
        /// </summary>
        public void ReplaceGeneralDataSelectionRule(int index, DataSelectionItem newItem)
        {
            generalDataSelectionRules.dataSelectionItems.RemoveAt(index);
            generalDataSelectionRules.dataSelectionItems.Insert(index, newItem);
        }

        public void AddContext(string name, bool useJoinOpSuffix)
        {
            DataContextItem context = new DataContextItem();

            context.name = name;
            context.useJoinOpSuffix = useJoinOpSuffix;
            dataContexts.Add(context);
        }

        /// <summary>
        /// Same as AddGeneralDataSelectionRule but for the context at index; an index outside
        /// dataContexts throws.
        /// </summary>
        public string AddDataContextDataSelectionRule(int index, AdvOpLogicalOperation logicalOp, bool notOp, string regExp)
        {
            DataSelectionItem item = new DataSelectionItem();

            item.logicalOp = logicalOp;
            item.notOp = notOp;
            item.regExp = regExp;
            ((DataContextItem)dataContexts[index]).dataSelectionItems.Add(item);

            return ((DataContextItem)dataContexts[index]).GetDataSelectionItemAsString(((DataContextItem)dataContexts[index]).dataSelectionItems.Count - 1);
        }

        public void ReplaceDataContextDataSelectionRule(int baseIndex, int index, DataSelectionItem newItem)
        {
            ((DataContextItem)dataContexts[baseIndex]).dataSelectionItems.RemoveAt(index);
            ((DataContextItem)dataContexts[baseIndex]).dataSelectionItems.Insert(index, newItem);
        }

        public DataContextItem GetDataContext(int index)
        {
            return (DataContextItem)dataContexts[index];
        }

        // Shallow copy
        public EffectiveColumnItem ShallowCopy()
        {
            // The copy shares generalDataSelectionRules and dataContexts with this instance.
            return (EffectiveColumnItem)this.MemberwiseClone();
        }

        // Deep copy: own selection rules and data contexts
        public EffectiveColumnItem Clone()
        {
            EffectiveColumnItem tmp = ShallowCopy();

            tmp.generalDataSelectionRules = generalDataSelectionRules.Clone();
            tmp.dataContexts = new System.Collections.ArrayList();
            // Each context is cloned so its rule list is separate; the rule objects stay shared,
            // as DataContextItem.Clone leaves them.
            foreach (DataContextItem context in dataContexts)
                tmp.dataContexts.Add(context.Clone());
            return tmp;
        }
    }


    /// <summary>
    /// Data source settings. Clone rebuilds every list, so edits to a copy's lists do not reach the
    /// original, while string fields are shared because strings are immutable.
    /// </summary>
    public class DbSetting : ICloneable
    {
        public string dbServer = "";
        public string dbName = "";
        public string dbPort = "3306";
        public string tableName = "";
        public string userId = "";
        public string passWd = "";
        public string sqlCmd = "";    // Example: "Select * From Names Where Salary < 50000"
        public int nofFilteredColumns;
        public int nofDataVectors = -1;
        public int dataDimension = -1;   // dim = -1  : get from the data source
        public bool importColumnNames = true;
        public System.Collections.ArrayList columnFilter = new System.Collections.ArrayList();
        public System.Collections.ArrayList uniqueColumns = new System.Collections.ArrayList();
        public System.Collections.ArrayList constantColumns = new System.Collections.ArrayList();
        public bool userSqlExecuted;     // Indicates if post cols coll. are set by the user-defined SQL cmd
        public System.Collections.ArrayList effectiveColumns = new System.Collections.ArrayList();
        public bool allowManualOverride;

        public bool isAdvProcessingEnabled = true;
        public string advSqlCmd = "";
        public int rowStart = -1;
        public int rowEnd = -1;
        public bool filterIncompleteRows;
        public bool filterEmptyRows;
        public AdvOpRowFormation rowFormation;

        public void AddFilterColumn(string name, bool isIncluded)
        {
            FilterColumnItem item = new FilterColumnItem();

            item.name = name;
            item.isIncluded = isIncluded;
            columnFilter.Add(item);
        }

        public void AddUniqueColumn(string name, bool sortAsc)
        {
            UniqueColumnItem item = new UniqueColumnItem();

            item.name = name;
            item.sortAsc = sortAsc;
            uniqueColumns.Add(item);
        }

        public void AddConstantColumn(string name, string value)
        {
            ConstantColumnItem item = new ConstantColumnItem();

            item.name = name;
            item.constValue = value;
            constantColumns.Add(item);
        }

        public void AddEffectiveColumn(string name)
        {
            EffectiveColumnItem item = new EffectiveColumnItem();

            item.name = name;
            effectiveColumns.Add(item);
        }

        // Shallow copy
        public DbSetting ShallowCopy()
        {
            // Shares all four lists with this instance.
            return (DbSetting) this.MemberwiseClone();
        }

        // Deep copy, implements interface
        public object Clone()
        {
            // Rebuilds filter and unique columns through the Add methods, which create new item
            // objects.
            DbSetting tmp = ShallowCopy();
            tmp.columnFilter = new System.Collections.ArrayList();
            foreach (FilterColumnItem item in columnFilter)
                tmp.AddFilterColumn(item.name, item.isIncluded);
            tmp.uniqueColumns = new System.Collections.ArrayList();
            foreach (UniqueColumnItem item in uniqueColumns)
                tmp.AddUniqueColumn(item.name, item.sortAsc);
            tmp.constantColumns = new System.Collections.ArrayList();
            foreach (ConstantColumnItem item in constantColumns)
            {
                // AddConstantColumn does not take requireOnTarget, so it is copied onto the item
                // just added.
                tmp.AddConstantColumn(item.name, item.constValue);
                ((ConstantColumnItem) tmp.constantColumns[tmp.constantColumns.Count - 1]).requireOnTarget = item.requireOnTarget;
            }
            tmp.effectiveColumns = new System.Collections.ArrayList();
            // Effective columns use their own deep Clone.
            foreach (EffectiveColumnItem item in effectiveColumns)
                tmp.effectiveColumns.Add(item.Clone());

            return tmp;
        }
    }

    public class InitParams
    {
        // Map related information
        public int xDim = 4;
        public int yDim = 3;
        public int xDimStart = 4;
        public int yDimStart = 3;
        public Topology topology;

        // Info from init
        public NeighborhoodFunc neighFunc;
        public InitMethod initMethod;
        public PrepMethod prepMethod;
        public uint randomSeed;

        // Related with learning
        public string fileName = "";
        /// <summary>
        /// Each InitParams creates its own DbSetting; nothing here copies or clones it.
        /// </summary>
        public DbSetting dbSetting = new DbSetting();
        public int dataVectorsInEpoch = -1;
    }

    public class TrainParams
    {
        // Training function and associated parameters
        public LearningFunc learnFunc;
        public double learnRate = 0.05;
        public int neighStart = 10;
        public int neighStop = 1;
        public double trainLength = 2.0;        // epochLength || maxIter
        public bool trainLengthIsInEpochs = true;   // or in iterations

        // Data source parameters
        public string fileName = "";
        public DbSetting dbSetting = new DbSetting();

        // Shallow copy
        public TrainParams ShallowCopy()
        {
            // MemberwiseClone copies the dbSetting reference, so the copy and the original share
            // one DbSetting; DbSetting.Clone gives a separate one.
            return (TrainParams) this.MemberwiseClone();
        }
    }

    public class AcceptParams
    {
        // Determine which data sets to calculate QE and TE on during trainings and accept
        public bool useQEonTraining;
        public bool useTEonTraining;
        public bool useQEonAccept;
        public bool useTEonAccept;

        public double qELimitTrain = 0.02;
        public double tELimitTrain = 0.02;
        public double qELimitAccept = 0.02;
        public double tELimitAccept = 0.02;
        public bool selectBest = true;

        // Data source parameters
		public string fileName = "";
        public DbSetting dbSetting = new DbSetting();
    }

    public class IteratorParams
    {
        public int nofIterations = 100;
        public bool mutateNeighFunc;
        public bool mutatePrepMethod;
        public bool mutatePrepMethodOnly;
        public bool mutateRandSeed = true;
        public bool mutateMapSize;
        /// <summary>
        /// Defaults of 12 by 8 match the mapX and mapY defaults in IteratorResults.
        /// </summary>
        public int mutateMapX = 12;
        public int mutateMapY = 8;

        public int somSourceIndex = -1;
        public DateTime iterStartTime = DateTime.MinValue;
        public DateTime iterStopTime = DateTime.MinValue;
        public DateTime somCreationTime = DateTime.MinValue;
    }

    public class IteratorResults
    {
        public double traQE;
        public double traTE;
        public double accQE;
        public double accTE;
        public uint randSeed;
        public NeighborhoodFunc neighFunc;
        public PrepMethod prepMeth;
        public int mapX = 12;
        public int mapY = 8;
    }

    public class UsageParams
    {
        // Used to generate trajectory info
        public System.Collections.ArrayList trajPoints = new System.Collections.ArrayList();
        /// <summary>
        /// Position into trajPoints, starting at -1.
        /// </summary>
        public int currentIndex = -1;

        // Currently used parameters
        public int trajectoryLength = 10;
        public string fileName;
        public int totalDataVectors;

        // Data source parameters
        public DbSetting dbSettingOnline = new DbSetting();
        public DbSetting dbSettingOffline = new DbSetting();

        public int onlineSampInt = 1000;
        public int offlineSampInt = 1000;

        /// <summary>
        /// Appends the point at the end of the list as a boxed int.
        /// </summary>
        public void InsertTrajPoint(int point)
        {
            trajPoints.Add(point);
        }

        /// <summary>
        /// RemoveAt followed by Insert keeps the point at the same position; an index outside the
        /// list throws.
        /// </summary>
        public void ReplaceTrajPoint(int index, int point)
        {
            trajPoints.RemoveAt(index);
            trajPoints.Insert(index, point);
        }
    }
}
