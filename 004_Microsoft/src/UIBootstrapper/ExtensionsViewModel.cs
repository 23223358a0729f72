/*
 * Wraps an extension's display text for the UI, with value equality so that two models with the
 * same text count as one.
 */
using System;
using System.Windows;

namespace UIBootstrapper
{
    public class ExtensionsViewModel
    {
        string text;
        public ExtensionsViewModel(string text)
        {
            this.Text = text;
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        /// <summary>
        /// Equality and the hash below both ignore case.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            return obj is ExtensionsViewModel && (obj as ExtensionsViewModel).Text.Equals(Text, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Uses the same comparer as Equals, so equal models also hash alike and behave correctly
        /// in sets and dictionaries; Text must not be null here or in Equals.
        /// </summary>
        public override int GetHashCode()
        {
           return StringComparer.InvariantCultureIgnoreCase.GetHashCode(Text);
        }
        public override string ToString()
        {
            return Text.ToString();
        }
    }
}
