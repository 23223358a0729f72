using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

public class CommandLineArguments
{
    private StringDictionary namedParameters = new StringDictionary();
    private ArrayList unnamedParameters = new ArrayList();

    public CommandLineArguments(string[] args)
    {
        // Regex that matches switch patterns: /a, -a, /a=b... etc.
        Regex rx = new Regex("^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled); // regex to find command line switches
        Regex rt = new Regex("^['\"]?(.*?)['\"]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled); // regex to remove trailing quotes
        string pname = null;
        foreach (string arg in args)
        {
            bool isSwitch = arg.StartsWith("-") || arg.StartsWith("/");
            if (isSwitch || pname != null)
            {
                // a plain argument after a switch is that switch's value
                string[] chunk = isSwitch ? rx.Split(arg, 3) : new[] { arg }; // split a switch into chunks: prefix name value
                switch (chunk.Length)
                {
                    case 1:  // no chunks: a single value
                        if (pname != null)
                        { // we have a pending name?
                            if (!namedParameters.ContainsKey(pname))
                            { // if we haven't got it already
                                chunk[0] = rt.Replace(chunk[0], "$1"); // remove trailing quotes
                                namedParameters.Add(pname, chunk[0]); // add it to params after trimming quotes
                            }
                            pname = null; // reset it
                        }
                        break;
                    case 2:  // two chunks: a switch with no name/value suffix
                             // if pending name make it true since we start a new one
                        if (pname != null && !namedParameters.ContainsKey(pname))
                                namedParameters.Add(pname, "true");
                        pname = chunk[1]; // start a new name
                        break;
                    case 3:  // three chunks: a name and a value
                             // if pending name make it true since we start a new one
                        if (pname != null && !namedParameters.ContainsKey(pname))
                            namedParameters.Add(pname, "true");
                        pname = chunk[1]; // start a new name

                        // process the value.
                        if (!namedParameters.ContainsKey(pname))
                        { // if we haven't got it already
                            chunk[2] = rt.Replace(chunk[2], "$1"); // remove trailing quotes
                            namedParameters.Add(pname, chunk[2]); // add it to params after trimming quotes
                        }
                        pname = null; // reset it
                        break;
                }
            }
            else
                unnamedParameters.Add(arg);
        }

        if (pname != null && !namedParameters.ContainsKey(pname))
            namedParameters.Add(pname, "true");
    }

    public string this[string name]
    {
        get
        {
            return namedParameters[name];
        }
    }

    public string this[int index]
    {
        get
        {
            return (string)(index < unnamedParameters.Count ? unnamedParameters[index] : null);
        }
    }
}
