using System;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using Renlavan.SDK.ProtocolProviders.LiveScout.Client;
using Renlavan.SDK.ProtocolProviders.LiveScout.Server;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.ProtocolProviders
{
	/// <summary>
	/// Provides static methods used to communicate with Scout.
	/// </summary>
	public static class LiveScoutUtils
	{
		/// <summary>
		/// Deserializes message to new <see cref="ClientData"/> object
		/// </summary>
		/// <param name="msg">message which will be deserialized</param>
		/// <returns>new populated <see cref="ClientData"/> object</returns>
		public static ClientData DeserializeClientData(string msg)
		{
			// The concrete type is found by swapping "ClientData" in this assembly-qualified name
			// for the message's root element name, so a root <login> resolves to the login class
			// in the same namespace and assembly.
			var asqn = typeof(ClientData).AssemblyQualifiedName;
			ClientData data = null;

			string elname = GetRootElementName(msg);

			using(StringReader tReader = new StringReader(msg)) {
				// The first comma separates the type name from the assembly part, which is kept
				// unchanged after the swapped name.
				int ic = asqn.IndexOf(',');
				if(ic < 0) {
					throw new ApplicationException(string.Format("Internal error qualified name is invalid {0}", asqn));
				}

			    int imsg = asqn.IndexOf("ClientData,");
			    if(imsg < 0)
			    {
                    throw new ApplicationException(string.Format("Internal error qualified name is invalid {0}", asqn)); 
                }

				// Everything before "ClientData," is the namespace prefix, e.g. "Ns.ClientData,
				// Asm" gives "Ns." and then "Ns.login, Asm".
				var supplant = asqn.Substring(0, imsg);
				var newname = string.Concat(supplant, elname, asqn.Substring(ic));

				// Type.GetType returns null for an unknown root element, including the empty name
				// returned when no element exists, so such messages end in the exception below.
				var tp = Type.GetType(newname);

				if(tp == null) {
					throw new ApplicationException(string.Format("Internal error qualified name is invalid {0}", asqn));
				}

				// The cast throws if the root names a type that does not derive from ClientData.
				data = (ClientData)tp.GetXmlSerializerByType().Deserialize(tReader);
			}

			return data;
		}

		/// <summary>
		/// Deserializes message to new <see cref="ServerData"/> object
		/// </summary>
		/// <param name="msg">message which will be deserialized</param>
		/// <returns>new populated <see cref="ServerData"/> object</returns>
		public static ServerData DeserializeServerData(string msg)
		{
			// Same lookup as DeserializeClientData, using the ServerData namespace, so every
			// server root element must match a class name in that namespace exactly, case
			// included.
			var asqn = typeof(ServerData).AssemblyQualifiedName;
			ServerData data = null;

			string elname = GetRootElementName(msg);

			using(StringReader tReader = new StringReader(msg)) {
				int ic = asqn.IndexOf(',');
				if(ic < 0) {
					throw new ApplicationException(string.Format("Internal error qualified name is invalid {0}", asqn));
				}

                int imsg = asqn.IndexOf("ServerData,");
                if (imsg < 0)
                {
                    throw new ApplicationException(string.Format("Internal error qualified name is invalid {0}", asqn));
                }
                
				var supplant = asqn.Substring(0, imsg);
				var newname = string.Concat(supplant, elname, asqn.Substring(ic));

				var tp = Type.GetType(newname);

				if(tp == null) {
					throw new ApplicationException(string.Format("Internal error qualified name is invalid {0}", asqn));
				}

				data = (ServerData)tp.GetXmlSerializerByType().Deserialize(tReader);
			}

			return data;
		}

		/// <summary>
		/// Gets the xml root element name
		/// </summary>
		/// <param name="msg">the message</param>
		/// <returns>the name of the root element of the message or "" if no element was found</returns>
		public static string GetRootElementName(string msg)
		{
			// Only the first element is read; the rest of the document is not checked here, and
			// malformed XML before that element makes Read throw.
			using(StringReader tReader = new StringReader(msg)) {
				XmlTextReader reader = new XmlTextReader(tReader);
				// With a null resolver no external entities or DTDs are fetched while the root
				// name is read.
				reader.XmlResolver = null;
				while(reader.Read()) {
					XmlNodeType nType = reader.NodeType;
					if(nType == XmlNodeType.Element) {
						return reader.Name;
					}
				}

				return String.Empty;
			}
		}
	}
}
