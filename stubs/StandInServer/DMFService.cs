// STAND-IN: the maker's DMF forms service (dmfservice.asmx, SOAP), where the year-end forms wizard uploads a
// company's forms and lets its contacts administer them online, and the single sign-on service's password reminder
// for those contacts. It holds the companies' formsets and contacts from data/dmfservice/ and keeps in memory, while
// the server runs, the child companies, uploads, imports and contact changes. An upload is the forms file as the
// program sends it (a 16-byte salt, a 16-byte IV, then AES-256-CBC of the gzip-compressed XML under the PBKDF2 key
// of the web-service key); an import reads it, and is finished once it has been asked about: its forms are then in
// a new formset, or in the one it replaced or appended to.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class DMFService : Service
	{
		private class Formset { public int ID, ParentCompanyID, Year, Forms; public string TheirName, FormTypeID; public List<string> TheirIDs; }
		private class Import { public int ID, ParentCompanyID, ChildCompanyID, Year, Replace, Append, Forms; public string FormTypeID, Error, Email; public bool Asked; }
		private class Child { public int ID, ParentCompanyID; public string TheirID, TheirName; }

		private List<Formset> formsets;
		private readonly List<Child> children = new List<Child>();
		private readonly Dictionary<string, KeyValuePair<string, byte[]>> uploads = new Dictionary<string, KeyValuePair<string, byte[]>>();
		private readonly List<Import> imports = new List<Import>();
		private readonly Dictionary<int, int> billingContacts = new Dictionary<int, int>();

		public override string Path { get { return "/webservices/dmfservice/dmfservice.asmx"; } }

		public override XElement Call(string operation, XElement request)
		{
			if (formsets == null)
				formsets = TabSeparatedRows(DataFile(System.IO.Path.Combine("dmfservice", "Formsets.txt"))).Select(r => new Formset
				{
					ID = int.Parse(r["FormsetID"]), ParentCompanyID = int.Parse(r["ParentCompanyID"]), TheirIDs = new List<string> { r["TheirID"] }, TheirName = r["TheirName"],
					Year = int.Parse(r["Year"]), FormTypeID = r["FormTypeID"], Forms = int.Parse(r["Forms"])
				}).ToList();
			Contacts.Load(DataDirectory);
			return Answer(operation, request);
		}

		private XElement Answer(string operation, XElement request)
		{
			int parent = IntArg(request, "parentCompanyID");
			switch (operation)
			{
				case "GetExistentFormset":
				{
					// The formset that holds the year's forms of that type of the company (the parent's company of that id), or 0.
					Formset f = formsets.FirstOrDefault(s => s.ParentCompanyID == parent && s.TheirIDs.Contains(Arg(request, "theirID"))
						&& s.Year == IntArg(request, "year") && s.FormTypeID == Arg(request, "formtypeid"));
					return Result(request, f == null ? 0 : f.ID);
				}
				case "GetFormsetsThatCanAcceptMerge":
				{
					// Every formset of the parent's companies with the year's forms of that type.
					XNamespace ns = request.Name.Namespace;
					return Result(request, formsets.Where(s => s.ParentCompanyID == parent && s.Year == IntArg(request, "year") && s.FormTypeID == Arg(request, "formtypeid"))
						.Select(s => new XElement(ns + "WSFormsetInformation", new XElement(ns + "FormsetID", s.ID), new XElement(ns + "FormsetName", Name(s)))));
				}
				case "GetChildCompanyId":
				{
					// The forms service's own id of the parent's company, given to it the first time it is asked for.
					Child c = children.FirstOrDefault(x => x.ParentCompanyID == parent && x.TheirID == Arg(request, "theirID"));
					if (c == null)
						children.Add(c = new Child { ID = 3001 + children.Count, ParentCompanyID = parent, TheirID = Arg(request, "theirID"), TheirName = Arg(request, "theirName") });
					return Result(request, c.ID);
				}
				case "UploadFormsData":
				{
					string reference = "upload-" + (uploads.Count + 1);
					uploads[reference] = new KeyValuePair<string, byte[]>(Arg(request, "key"), Convert.FromBase64String(Arg(request, "data") ?? ""));
					return Result(request, reference);
				}
				case "StartFormsImport":
					return Result(request, StartImport(request, parent).ID);
				case "CheckForImportFinishForCompanyID":
				{
					// The first question finds the import still running and finishes it; later ones find it done.
					Import import = imports.FirstOrDefault(i => i.ID == IntArg(request, "importID") && i.ParentCompanyID == parent);
					string error = import == null ? "There is no such import for your company." : import.Error;
					bool done = import != null && import.Asked;
					if (import != null && !import.Asked)
					{
						import.Asked = true;
						if (import.Error == null)
							Finish(import);
					}
					XElement answer = Result(request, done ? "true" : "false");
					if (error != null)
						answer.Add(new XElement(request.Name.Namespace + "error", error));
					return answer;
				}
				case "RequestEmailOnImportForCompany":
				{
					Import import = imports.FirstOrDefault(i => i.ID == IntArg(request, "importID") && i.ParentCompanyID == parent);
					if (import == null)
						throw new InvalidOperationException("There is no such import for your company.");
					import.Email = Arg(request, "email");
					return NoResult(request);
				}
				case "AddContact":
				{
					if (Contacts.All.Any(c => c.ParentCompanyID == parent && !c.Reseller && string.Equals(c.Email, Arg(request, "email"), StringComparison.OrdinalIgnoreCase)))
						return Result(request, "The contact's e-mail address is not unique.");
					Contacts.All.Add(new Contacts.Contact
					{
						ParentCompanyID = parent, ID = Contacts.All.Max(c => c.ID) + 1, Name = Arg(request, "name"), Email = Arg(request, "email")
					});
					return NoResult(request);
				}
				case "GetAllContacts":
					return Result(request, Contacts.All.Where(c => c.ParentCompanyID == parent && !c.Reseller).Select(c => c.ToXml(request.Name.Namespace)));
				case "GetAllResellerContacts":
					return Result(request, Contacts.All.Where(c => c.ParentCompanyID == parent && c.Reseller).Select(c => c.ToXml(request.Name.Namespace)));
				case "IsCompanyBillToDealer":
					// A company is billed through its reseller when the reseller has contacts for it.
					return Result(request, Contacts.All.Any(c => c.ParentCompanyID == parent && c.Reseller) ? "true" : "false");
				case "GetBillingContactForFormsetID":
				{
					Formset f = formsets.FirstOrDefault(s => s.ID == IntArg(request, "formsetID") && s.ParentCompanyID == parent);
					Child child = f == null ? null : children.FirstOrDefault(c => c.ParentCompanyID == parent && c.TheirID == f.TheirIDs[0]);
					int contact;
					return Result(request, child != null && billingContacts.TryGetValue(child.ID, out contact) ? contact : 0);
				}
				case "UpdateContacts2":
				{
					// The changes are made for the import's company: e-mail and access changed, deleted contacts removed.
					Import import = imports.FirstOrDefault(i => i.ID == IntArg(request, "importID"));
					if (import == null)
						return Result(request, "There is no such import.");
					XElement list = request.Elements().First(e => e.Name.LocalName == "contacts");
					foreach (XElement sent in list.Elements())
					{
						Contacts.Contact contact = Contacts.All.FirstOrDefault(c => c.ID == IntArg(sent, "ContactID") && c.ParentCompanyID == import.ParentCompanyID);
						if (contact == null)
							return Result(request, "There is no contact " + Arg(sent, "ContactID") + " for your company.");
						if (Arg(sent, "IsDeleted") == "true")
							Contacts.All.Remove(contact);
						contact.Email = Arg(sent, "Email");
						contact.DMFAccess = Arg(sent, "DMFAccess") == "true";
					}
					return NoResult(request);
				}
				case "UpdateBillingContact":
				{
					Child child = children.FirstOrDefault(c => c.ID == IntArg(request, "childCompanyID") && c.ParentCompanyID == parent);
					if (child == null || !Contacts.All.Any(c => c.ID == IntArg(request, "contactID") && c.ParentCompanyID == parent))
						return Result(request, "The billing contact is not a contact of this company.");
					billingContacts[child.ID] = IntArg(request, "contactID");
					return NoResult(request);
				}
			}
			return null;
		}

		/// <summary>Starts the import of an upload for the parent's company: it reads the upload at once, and keeps what is wrong with it.</summary>
		private Import StartImport(XElement request, int parent)
		{
			KeyValuePair<string, byte[]> upload;
			if (!uploads.TryGetValue(Arg(request, "uploadReference") ?? "", out upload))
				throw new InvalidOperationException("There is no upload " + Arg(request, "uploadReference") + ".");
			if (!children.Any(c => c.ID == IntArg(request, "childCompanyID") && c.ParentCompanyID == parent))
				throw new InvalidOperationException("The company is not a company of the parent company.");
			var import = new Import
			{
				ID = 9001 + imports.Count, ParentCompanyID = parent, ChildCompanyID = IntArg(request, "childCompanyID"), Year = IntArg(request, "year"),
				FormTypeID = Arg(request, "formtypeid"), Replace = IntArg(request, "replaceFormset"), Append = IntArg(request, "appendFormset")
			};
			try
			{
				XDocument forms = XDocument.Parse(Decrypt(upload.Value, upload.Key));
				// A form per employee (W-2), per 1095-C employee or per vendor (the other forms).
				string record = import.FormTypeID.StartsWith("W2") ? "Employee" : import.FormTypeID.StartsWith("1095") ? "Employee1095C" : "Vendor";
				import.Forms = forms.Descendants().Count(e => e.Name.LocalName == record);
			}
			catch (Exception ex)
			{
				import.Error = "Your forms could not be read: " + ex.Message;
			}
			imports.Add(import);
			return import;
		}

		/// <summary>The import's forms go into the formset it replaces or appends to, else into a new formset of its company.</summary>
		private void Finish(Import import)
		{
			Child child = children.First(c => c.ID == import.ChildCompanyID);
			Formset target = formsets.FirstOrDefault(s => s.ParentCompanyID == import.ParentCompanyID && (s.ID == import.Replace || s.ID == import.Append));
			if (target == null)
				formsets.Add(target = new Formset
				{
					ID = formsets.Select(s => s.ID).DefaultIfEmpty(7000).Max() + 1, ParentCompanyID = import.ParentCompanyID, TheirIDs = new List<string> { child.TheirID },
					TheirName = child.TheirName, Year = import.Year, FormTypeID = import.FormTypeID
				});
			target.Forms = target.ID == import.Replace ? import.Forms : target.Forms + import.Forms;
			if (!target.TheirIDs.Contains(child.TheirID))
				target.TheirIDs.Add(child.TheirID);
		}

		private static string Name(Formset f)
		{
			return string.Format("{0} {1} {2} ({3} forms)", f.TheirName, f.Year, f.FormTypeID, f.Forms);
		}

		/// <summary>The XML of an upload: the inverse of how the program compresses and encrypts it.</summary>
		private static string Decrypt(byte[] upload, string key)
		{
			byte[] salt = upload.Take(16).ToArray();
			using (var derived = new Rfc2898DeriveBytes(key ?? "", salt, 10000))
			using (Aes aes = Aes.Create())
			{
				aes.Key = derived.GetBytes(32);
				aes.IV = upload.Skip(16).Take(16).ToArray();
				using (var encrypted = new MemoryStream(upload, 32, upload.Length - 32))
				using (var decrypt = new CryptoStream(encrypted, aes.CreateDecryptor(), CryptoStreamMode.Read))
				using (var gzip = new GZipStream(decrypt, CompressionMode.Decompress))
				using (var reader = new StreamReader(gzip))
					return reader.ReadToEnd();
			}
		}

		private static int IntArg(XElement request, string name)
		{
			int value;
			return int.TryParse(Arg(request, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		/// <summary>The answer of an operation that returns nothing, or null (no error).</summary>
		private static XElement NoResult(XElement request)
		{
			return new XElement(request.Name.Namespace + (request.Name.LocalName + "Response"));
		}
	}

	/// <summary>The contacts of the companies (data/dmfservice/Contacts.txt), as the forms service and the single sign-on service share them.</summary>
	public static class Contacts
	{
		public class Contact
		{
			public int ID, ParentCompanyID;
			public string Name, Email;
			public bool DMFAccess, Reseller;

			public XElement ToXml(XNamespace ns)
			{
				return new XElement(ns + "WSCRMContact", new XElement(ns + "ContactID", ID), new XElement(ns + "Name", Name), new XElement(ns + "Email", Email),
					new XElement(ns + "DMFAccess", DMFAccess ? "true" : "false"), new XElement(ns + "IsDeleted", "false"));
			}
		}

		public static List<Contact> All;

		public static void Load(string dataDirectory)
		{
			if (All == null)
				All = File.ReadAllLines(System.IO.Path.Combine(dataDirectory, "dmfservice", "Contacts.txt")).Skip(1).Where(l => l.Trim().Length > 0)
					.Select(l => l.Split('\t')).Select(r => new Contact
					{
						ParentCompanyID = int.Parse(r[0]), ID = int.Parse(r[1]), Name = r[2], Email = r[3], DMFAccess = r[4] == "true", Reseller = r[5] == "true"
					}).ToList();
		}
	}

	/// <summary>The single sign-on service's password reminder, for the forms service's contacts.</summary>
	public class SignOnService : Service
	{
		public override string Path { get { return "/singlesignonservice/signonservice.asmx"; } }

		public override XElement Call(string operation, XElement request)
		{
			if (operation != "SendPasswordReminderEmailWithSite")
				return null;
			Contacts.Load(DataDirectory);
			int id;
			Contacts.Contact contact = int.TryParse(Arg(request, "contactID"), out id) ? Contacts.All.FirstOrDefault(c => c.ID == id) : null;
			// No mail is sent from here: a contact with an address is answered as sent (no error).
			if (contact == null || string.IsNullOrEmpty(contact.Email))
				return Result(request, "The contact has no e-mail address to send a reminder to.");
			return new XElement(request.Name.Namespace + "SendPasswordReminderEmailWithSiteResponse");
		}
	}
}
