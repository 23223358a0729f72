/*
 * Splits command-line tokens into named options, looked up by name, and positional values, looked
 * up by index. A token starting with '-', '--' or '/' is a name, with an optional inline value
 * after '=' or ':'. A name without an inline value is stored as "true". All other tokens are kept
 * in order as positional values.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Collections;

public class CommandLineArguments {
	/// <summary>
	/// Keys compare case-insensitively, and a repeated name keeps its first value because every add
	/// checks ContainsKey.
	/// </summary>
	private StringDictionary namedParameters = new StringDictionary();
	private ArrayList unnamedParameters = new ArrayList();

	public CommandLineArguments( string[] args ) {
		// Split with a count of 3 keeps later separators inside the value:
		// /single_install_folder=C:\Old gives an empty string, then the name, then C:\Old.
		Regex switchSeparators = new Regex(@"^-{1,2}|^/|=|:",
			RegexOptions.IgnoreCase|RegexOptions.Compiled);
		// Strips at most one quote from each end, so "C:\Old" becomes C:\Old.
		Regex enclosingQuotes = new Regex(@"^['""]?(.*?)['""]?$",
			RegexOptions.IgnoreCase|RegexOptions.Compiled);

		// Holds a name that has no inline value yet; it is stored as "true" when the next name
		// arrives or the loop ends.
		string param = null;

		foreach( string arg in args ) {
			if( arg.StartsWith("-") || arg.StartsWith("/")) {
				string[] parts = switchSeparators.Split( arg, 3 );

				switch( parts.Length ) {
					case 1:
						// Found a value (for the last parameter found (space separator))
						if( param != null ) {
							if (!namedParameters.ContainsKey(param)) {
								parts[0] = enclosingQuotes.Replace(parts[0], "$1");
								namedParameters.Add(param, parts[0]);
							}
							param = null;
						}
						// else Error: no parameter waiting for a value (skip)
						break;
					case 2:
						// The last parameter is still waiting. With no value, 
						//set it to true.
						if( param != null ) {
							if( !namedParameters.ContainsKey(param) ) {
								namedParameters.Add( param, "true" );
							}
						}
						param = parts[1];
						break;
					case 3:
						// The last parameter is still waiting. With no value, 
						//set it to true.
						if( param != null ) {
							if( !namedParameters.ContainsKey(param) ) {
								namedParameters.Add( param, "true" );
							}
						}

						param = parts[1];

						// Remove possible enclosing characters (",')
						if( !namedParameters.ContainsKey(param) ) {
							parts[2] = enclosingQuotes.Replace( parts[2], "$1" );
							namedParameters.Add(param, parts[2]);
						}

						param = null;
						break;
				}
			} else  {
				unnamedParameters.Add(arg);
			}
		}
		// In case a parameter is still waiting
		if( param != null ) {
			if( !namedParameters.ContainsKey(param) )
				namedParameters.Add(param, "true");
		}
	}

	public string this[ string name ] {
		get {
			return( namedParameters[name] );
		}
	}

	public string this[ int index ] {
		get {
			// An index past the end gives null.
			return (string)(index < unnamedParameters.Count ? unnamedParameters[index] : null);
		}
	}
}
