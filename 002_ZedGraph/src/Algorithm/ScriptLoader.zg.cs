/*
 * Compiles a C# script file with CSScript and builds a PolicyAgent by calling the static
 * CreatePolicyAgent method on the script's type named Script. It also reports the folder of the
 * executing assembly.
 */
using System;
using System.IO;
using System.Reflection;
using CSScriptLibrary;

namespace ZedGraph.Algorithm
{
	/// <summary>
	/// Summary description for ScriptLoader.
	/// </summary>
	class ScriptLoader
	{
		public static string GetApplicationDir()
		{
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
        }
		
		public static PolicyAgent GetAgent(string fileName)
		{
			Module m=CSScript.Load(fileName, null, false).GetModules()[0];
			Module script_module = m;

			// Types are matched by simple name only, and types[0] takes the first match.
			Type[] types = script_module.FindTypes(delegate(Type t, object o)
															{ return t.Name.Equals("Script"); },
															null);

			MethodInfo methodInfo = types[0].GetMethod("CreatePolicyAgent");
			return (PolicyAgent )methodInfo.Invoke(null, null);
			
		}
	}
}
