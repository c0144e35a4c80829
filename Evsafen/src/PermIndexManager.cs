/*
 * Builds a sorted keyword-in-context index over a lecture. Each slide's title, text, speaker
 * notes, questions and answers are split into words. Each word that passes the length,
 * capital-letter and exceptions filters becomes an item holding the words around it and the
 * slide's first occurrence time. All state is static: the settings properties shape the next
 * build, and the one-argument makeIndexList rebuilds the shared list and reloads the exceptions
 * file. The keyword overload only filters that stored list, so a build must run first. The build
 * also sets isLast on each presentation's final slide.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.IO;

namespace Evsafen
{
    /// <summary>
    /// Manager for Permutation index.
    /// </summary>
    internal class PermIndexManager
    {
        static private bool indexWordsCapital = false;
        static private int wordsLeft = 3;
        static private int wordsRight = 3;
        /// <summary>
        /// Null until the first full build; the keyword overload reads whatever the latest build
        /// left here.
        /// </summary>
        static private List<PermIndexItem> indexList = null;
        static private int lengthNotToIndex = 3;
        static private string exceptionsFilePath = null;
        static private List<string> exceptionsList = null;

        public static bool IndexWordsCapital { get { return indexWordsCapital; } set { indexWordsCapital = value; } }
        public static int WordsLeft { get { return wordsLeft; } set { wordsLeft = value; } }
        public static int WordsRight { get { return wordsRight; } set { wordsRight = value; } }
        public static int LengthNotToIndex { get { return lengthNotToIndex; } set { lengthNotToIndex = value; } }
        public static string ExceptionsFilePath { get { return exceptionsFilePath; } set { exceptionsFilePath = value; } }


        public static List<PermIndexItem> makeIndexList(Lecture lecture)
        {
            indexList = new List<PermIndexItem>();
            List<PermIndexItem> indexs = new List<PermIndexItem>();
            double timeOccurrence = 0.00;
            // Reloaded on every build, so a changed ExceptionsFilePath takes effect on the next
            // call.
            exceptionsList = makeExceptionsList();
            foreach (Presentation presentation in lecture.presentations)
            {
                int lastSlide = presentation.slides.Count;
                int counterSlides = 1;
                foreach (Slide slide in presentation.slides)
                {
                    // counterSlides starts at 1, so with 4 slides only the fourth matches
                    // lastSlide.
                    if (counterSlides == lastSlide) slide.isLast = true;
                    counterSlides = counterSlides + 1;
                    // All items of a slide share its first occurrence time, so every slide needs
                    // at least one occurrence.
                    timeOccurrence = slide.occurrences[0];
                    //naslov:
                    string[] searchedText = (slide.title ?? "").Split('\n');
                    foreach (string s in searchedText)
                    {
                        indexs = makeIndexStructure(s, timeOccurrence);
                        foreach (PermIndexItem pi in indexs)
                        {
                            indexList.Add(pi);
                        }
                        indexs.Clear();
                    }
                    searchedText = null;
                    //tekst prosojnice:
                    searchedText = (slide.slideText ?? "").Split('\n');
                    foreach (string s in searchedText)
                    {
                        indexs = makeIndexStructure(s, timeOccurrence);
                        foreach (PermIndexItem pi in indexs)
                        {
                            indexList.Add(pi);
                        }
                        indexs.Clear();
                    }
                    searchedText = null;
                    //predavateljev komentar:
                    searchedText = (slide.speakerNotes ?? "").Split('\n');
                    foreach (string s in searchedText)
                    {
                        indexs = makeIndexStructure(s, timeOccurrence);
                        foreach (PermIndexItem pi in indexs)
                        {
                            indexList.Add(pi);
                        }
                        indexs.Clear();
                    }
                    searchedText = null;

                    //vprasanja in odg.:
                    foreach (Question q in slide.questions)
                    { 
                        indexs = makeIndexStructure(q.Text, timeOccurrence);
                        foreach (PermIndexItem pi in indexs)
                            {
                                indexList.Add(pi);
                            }
                        indexs.Clear();
                        foreach (Answer a in q.answers)
                        {
                            indexs = makeIndexStructure(a.Text, timeOccurrence);
                            foreach (PermIndexItem pi in indexs)
                            {
                                indexList.Add(pi);
                            }
                            indexs.Clear();
                        }
                    }
                }
            }
            // Ordering comes from PermIndexItem's own comparison.
            indexList.Sort();
            // The caller gets the same list object that the keyword overload later filters.
            return indexList;
        }

        /// <summary>
        /// Returns null when no path is set and an empty list when the file does not exist.
        /// Otherwise it returns one trimmed entry per line.
        /// </summary>
        static List<string> makeExceptionsList()
        {
            List<string> ex = new List<string>();
            if (exceptionsFilePath == null)
                return null;
            
            string line = null;
            if (File.Exists(exceptionsFilePath))
            {
                StreamReader sr = null;
                try {
                    sr = new StreamReader(exceptionsFilePath);
                    while ((line = sr.ReadLine()) != null)
                    {
                        ex.Add(line.Trim());
                    }
                }
                finally { 
                    if (sr != null) sr.Close();
                }                
            }
            return ex;
        }
        /// <summary>
        /// Makes permutation index using given filter word.
        /// </summary>
        /// <param name="lecture">Instance of interactive multimedia presentation.</param>
        /// <param name="keyword">Filter word</param>
        /// <returns>Permutation index of given key word.</returns>
        public static List<PermIndexItem> makeIndexList(Lecture lecture, string keyword)
        {
            List<PermIndexItem> params_keyword_list = new List<PermIndexItem>();
            // Throws if no full build has run yet, because indexList is still null.
            foreach (PermIndexItem pi in indexList)
            {
                // This is a case-insensitive prefix match, so "ind" matches both "Index" and
                // "INDEXING".
                if (pi.keyword.ToUpper().StartsWith(keyword.ToUpper()))
                {
                    params_keyword_list.Add(pi);
                }
            }
            return params_keyword_list;
        }
        /// <summary>
        /// Extracts the keywords from given text.
        /// </summary>
        /// <param name="text">Text to index</param>
        /// <param name="occurrence">Time of appearance of text</param>
        /// <returns>List of permutation index items parsed from given text.</returns>
        private static List<PermIndexItem> makeIndexStructure(string text, double occurrence)
        {
            // Writes the static field, so a zero setting stays replaced by 3 for all later calls.
            if (lengthNotToIndex == 0) lengthNotToIndex = 3;

            List<PermIndexItem> list_of_indexs = new List<PermIndexItem>();
            PermIndexItem indexItem = null;
            string[] words = null;
            string left, right;
            int keyWordIndex = 0;
            string wordToSearch = text;
            words = wordToSearch.Split(' '); 
            int maxIndex = words.Length;
            // keyWordIndex is increased on every path, including skips, so it always equals the
            // position of key in words. Skipped words still appear as context for their
            // neighbours.
            foreach (string key in words) {
                left = null;
                right = null;
                
                // With the default of 3 and capitals off, "the" and "NET" are skipped. With
                // capitals on, "NET" passes because it equals its upper-case form.
                if (key.Length <= lengthNotToIndex && !indexWordsCapital) { keyWordIndex++; continue; }
                if (key.Length <= lengthNotToIndex && indexWordsCapital && !key.Equals(key.ToUpper())) { keyWordIndex++; continue; }                
                // Single characters and empty words are never indexed, even in upper case.
                if (key.Length <= 1) { keyWordIndex++; continue; }
                // This is an exact, case-sensitive match against the trimmed entries; key itself
                // is not trimmed.
                if (exceptionsList != null)                
                    if (exceptionsList.Contains(key)) { keyWordIndex++; continue; }
                // Context is built by prepending, so word order is kept and each word carries a
                // trailing space. For "the quick brown foxes jumped", key "quick" at position 1
                // gets left "the ". If WordsLeft is 0, left stays null.
                for (int j = 1; j <= wordsLeft; j++)
                {
                    if (keyWordIndex == 0)
                    {
                        left = "";
                        break;
                    }
                    if (j < keyWordIndex)
                    {
                        left = words[keyWordIndex - j]+" "+ left;
                    }
                    // Once j reaches the key's position, the first word of the line has been added
                    // and there is nothing further left.
                    if (j >= keyWordIndex)
                    {
                        left = words[keyWordIndex - j] + " " + left;
                        break;
                    }

                }
                // Each word is added with a leading space. For "quick" in the example, right
                // becomes " brown foxes jumped". A key at the end of the line keeps right as null.
                for (int k = 1; k<=wordsRight; k++)
                {
                    // This stops the scan at the last word of the line.
                    if ((keyWordIndex + k) > (maxIndex - 1))
                        break;
                    if ((keyWordIndex + k) <= (maxIndex - 1))
                        if (words[keyWordIndex + k] != "\n")
                            right = right + " " + words[keyWordIndex + k] ;
                    
                }
                keyWordIndex++;
                indexItem = new PermIndexItem(key, left, right, occurrence);
                list_of_indexs.Add(indexItem); 
                
                
            }
            return list_of_indexs;
        }
    }
}
