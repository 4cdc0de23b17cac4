using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Syvetix
{
	/// <summary>
	/// Reads objects that older versions saved: a type is looked up by its full name in the assemblies loaded now,
	/// whatever the version (or assembly) it was saved from.
	/// </summary>
	public class VersionConfigToNamespaceAssemblyObjectBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type type = Type.GetType(typeName + ", " + assemblyName, false);
			if (type != null)
				return type;
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(typeName, false);
				if (type != null)
					return type;
			}
			string shortName = typeName.Split('.').Last();
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
				.FirstOrDefault(t => t.Name == shortName);
		}
	}
}
