/*
 * Matches file names against a wildcard pattern in which '*' stands for any run of characters,
 * including none, and '?' for exactly one. Each accept call stores the name in a field and then
 * runs the recursive accepted walk over name and pattern indices, reading that field. When case is
 * ignored, the pattern is lowercased once in the constructor and each name is lowercased in
 * accept.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
namespace com.peltevik.api {

    
    /**
     * Use of wildcard string filename filter matching (java.io.FilenameFilter).
     */

    [JavaInterfaces("1;java/io/FilenameFilter;")]
    public class WildcardFilenameFilter : FilenameFilter {
        private String fileExpression;
        private bool caseSensitive;
        private String fileName;
        private char nameCharAt(int nameIdx) {
            if (nameIdx < StringImpl.length(fileName))
                return StringImpl.charAt(fileName, nameIdx);
            else if (nameIdx > StringImpl.length(fileName))
                return '\u0001';
            else
                return '\0';

        }
        private char exprCharAt(int exprIdx) {
            if (exprIdx < StringImpl.length(fileExpression))
                return StringImpl.charAt(fileExpression, exprIdx);
            else
                return '\0';
        }
        private bool accepted(int nameIdx, int exprIdx) {
            WildcardFilenameFilter dbThis = this;
            bool accepted = false;
            switch (dbThis.exprCharAt(exprIdx))
            {
                // Tries letting '*' take zero characters, then each longer prefix up to the whole
                // rest of the name, stopping at the first split that matches.
                case '*':
                    accepted = dbThis.accepted(nameIdx, exprIdx + 1);
                    for (; !(accepted) && nameIdx < StringImpl.length(fileName) + 1;
                         accepted = dbThis.accepted(nameIdx, exprIdx + 1), nameIdx++
                        ) {
                    }
                    return accepted;
                
                case '?':
                    return dbThis.accepted(nameIdx + 1, exprIdx + 1);
                
                // The pattern matches only if the name ends at the same point.
                case '\u0000':
                    return dbThis.nameCharAt(nameIdx) == '\u0000' ? true : false;
                
                default:
                    // At the end of the name, '\0' never equals a real pattern character, so a
                    // leftover literal fails.
                    if (dbThis.nameCharAt(nameIdx) == dbThis.exprCharAt(exprIdx))
                        return dbThis.accepted(nameIdx + 1, exprIdx + 1);
                    else
                        return false;

                
            }
        }
        public virtual bool accept(File dir, String name) {
            WildcardFilenameFilter dbThis = this;
            if (caseSensitive)
                fileName = name;
            else
                fileName = StringImpl.toLowerCase(name);
            return dbThis.accepted(0, 0);
        }
        public WildcardFilenameFilter(String fileExpression, bool caseSensitive) {
            this.fileExpression = null;
            this.caseSensitive = false;
            fileName = null;
            this.caseSensitive = caseSensitive;
            if (caseSensitive)
                this.fileExpression = fileExpression;
            else
                this.fileExpression = StringImpl.toLowerCase(fileExpression);
        }
        //###################################################
        //## Redefined Method
        //###################################################
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        /// <summary>
        /// Returns the pattern, lowercased if case is ignored.
        /// </summary>
        public override string ToString()
        {
            return fileExpression;
        }

    }
}
