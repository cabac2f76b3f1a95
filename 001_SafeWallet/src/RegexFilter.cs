/*
 * Filters strings against a semicolon-separated list of case-insensitive regular expressions. An
 * entry beginning with '-' excludes; an entry beginning with '+' or with no prefix includes. The
 * constructor splits the text with SplitPatterns and compiles each non-empty entry into the
 * include or exclude list. IsValid then accepts a string that matches some include, or any string
 * when there are no includes, as long as it matches no exclude. The static checks parse the same
 * entries without building a filter, so text can be tested before it is passed to the constructor.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

public sealed class RegexFilter : IStringValidator
{
    string patternText;
    ArrayList includes;
    ArrayList excludes;

    /// <summary>
    /// A bad regex or a trailing escape throws out of the constructor; a null pattern leaves both
    /// lists empty, so every string is valid.
    /// </summary>
    public RegexFilter(string pattern)
    {
        this.patternText = pattern;
        this.includes = new ArrayList();
        this.excludes = new ArrayList();
        this.BuildRegexes();
    }

    public static bool IsValidPattern(string pattern)
    {
        bool re = true;
        try
        {
            // The instance is built only to see whether parsing throws.
            new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
        }
        catch (ArgumentException)
        {
            re = false;
        }
        return re;
    }

    public static bool AreValidPatterns(string patterns)
    {
        if (patterns == null)
        {
            throw new ArgumentNullException("patterns");
        }
        bool re = true;
        try
        {
            // A trailing escape makes SplitPatterns throw ArgumentException, which is also caught
            // here and gives false.
            string[] basePatterns = SplitPatterns(patterns);
            for (int i = 0; i < basePatterns.Length; i++)
            {
                if (basePatterns[i] != null &&
                    basePatterns[i].Length > 0)
                {
                    string pattern;
                    // Prefixes are stripped the same way as in BuildRegexes, so this check parses
                    // the text that is compiled later. A lone "+" becomes an empty pattern, which
                    // parses and matches everything.
                    if (basePatterns[i][0] == '+')
                    {
                        pattern = basePatterns[i].Substring(1, basePatterns[i].Length - 1);
                    }
                    else if (basePatterns[i][0] == '-')
                    {
                        pattern = basePatterns[i].Substring(1, basePatterns[i].Length - 1);
                    }
                    else
                    {
                        pattern = basePatterns[i];
                    }
                    new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                }
            }
        }
        catch (ArgumentException)
        {
            re = false;
        }
        return re;
    }

    /// <summary>
    /// A backslash before ';' gives a literal ';' in the entry; before any other character both are
    /// kept, so regex escapes survive. "a\;b;\d+" gives "a;b" and "\d+". Null or empty input gives
    /// an empty array, and "a;" gives "a" and "".
    /// </summary>
    public static string[] SplitPatterns(string patterns)
    {
        const char escape = '\\';
        char[] separators = {
            ';'
         };
        ArrayList result = new ArrayList();

        if (patterns != null &&
            patterns.Length > 0)
        {
            // The index is advanced before each test, and reaching Length adds the last entry and
            // ends the loop.
            int index = -1;
            System.Text.StringBuilder entry = new System.Text.StringBuilder();

            while (index < patterns.Length)
            {
                index++;
                if (index >= patterns.Length)
                {
                    result.Add(entry.ToString());
                }
                else if (patterns[index] == escape)
                {
                    index++;
                    if (index >= patterns.Length)
                    {
                        throw new ArgumentException("Invalid pattern string. Ends with an escape char.", "patterns");
                    }
                    if (Array.IndexOf(separators, patterns[index]) < 0)
                    {
                        entry.Append(escape);
                    }
                    entry.Append(patterns[index]);
                }
                else if (Array.IndexOf(separators, patterns[index]) >= 0)
                {
                    result.Add(entry.ToString());
                    // Clears the builder so the next entry starts empty.
                    entry.Length = 0;
                }
                else
                {
                    entry.Append(patterns[index]);
                }
            }
        }
        return (string[])(result.ToArray(typeof(string)));
    }

    public override string ToString()
    {
        return patternText;
    }

    public bool IsIncluded(string path)
    {
        bool re = false;
        // No include patterns means every string is included.
        if (includes.Count == 0)
        {
            re = true;
        }
        else
        {
            foreach (Regex includePattern in includes)
            {
                if (includePattern.IsMatch(path))
                {
                    re = true;
                    break;
                }
            }
        }
        return re;
    }

    public bool IsExcluded(string path)
    {
        bool re = false;
        foreach (Regex excludePattern in excludes)
        {
            if (excludePattern.IsMatch(path))
            {
                re = true;
                break;
            }
        }
        return re;
    }

    public bool IsValid(string path)
    {
        return this.IsIncluded(path) && !this.IsExcluded(path);
    }

    //private methods
    private void BuildRegexes()
    {
        if (patternText == null)
        {
            return;
        }

        string[] basePatterns = RegexFilter.SplitPatterns(patternText);
        for (int i = 0; i < basePatterns.Length; i++)
        {
            if (basePatterns[i] != null &&
                basePatterns[i].Length > 0)
            {
                bool isInclude = true;
                // Only '-' marks an exclude; any other first character, '+' included, adds an
                // include.
                if (basePatterns[i][0] == '-')
                {
                    isInclude = false;
                }
                string pattern;
                if (basePatterns[i][0] == '+')
                {
                    pattern = basePatterns[i].Substring(1, basePatterns[i].Length - 1);
                }
                else if (basePatterns[i][0] == '-')
                {
                    pattern = basePatterns[i].Substring(1, basePatterns[i].Length - 1);
                }
                else
                {
                    pattern = basePatterns[i];
                }
                if (isInclude)
                {
                    // Only the filter's own instances use Compiled; the static checks only parse.
                    includes.Add(new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Compiled));
                }
                else
                {
                    excludes.Add(new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Compiled));
                }
            }
        }
    }
}
