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
        /// Equality ignores case, but the hash below is case-sensitive, so "Abc" and "abc" are
        /// equal yet can hash differently, which matters in hashed collections.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            return obj is ExtensionsViewModel && (obj as ExtensionsViewModel).Text.Equals(Text, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
           return Text.GetHashCode();
        }
        public override string ToString()
        {
            return Text.ToString();
        }
    }
}
