using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace PribeDex.R2F.Common.Mapping
{
	/// <summary>
	/// Lists the model's materials and profiles once each and lets the user type the FEM-Design
	/// material or profile each one maps to. OK saves the mapping of the chosen FEM-Design version
	/// to "Mapping 8.0.xml" or "Mapping 9.0.xml" in ExportSettings.Folder:
	/// &lt;Mapping version="8.0"&gt;&lt;Material revit="1Concrete" fd="C25/30" /&gt;&lt;Profile revit="HEA HEA200" fd="HE-A 200" /&gt;&lt;/Mapping&gt;
	/// where revit is the entry exactly as the fetcher gives it. Entries that are not in the model
	/// any more are kept in the file.
	/// </summary>
	public partial class FDMappingDlg : Form
	{
		public const string MATERIAL = "Material";
		public const string PROFILE = "Profile";
		private FetchMaterialAndProfiles fetch;
		private FD.Version version;
		// Key: kind + "|" + Revit entry; value: the FEM-Design material or profile.
		private Dictionary<string, string> mapping = new Dictionary<string, string>();

		public FDMappingDlg(FetchMaterialAndProfiles fetch, FD.Version version)
		{
			InitializeComponent();
			this.fetch = fetch;
			this.version = version;
			Text = "Material & Profile Mapping - FEM-Design " + VersionText(version);
		}

		public static string VersionText(FD.Version version)
		{
			return version == FD.Version.V9_0 ? "9.0" : "8.0";
		}

		public static string GetMappingFile(FD.Version version)
		{
			return Path.Combine(ExportSettings.Folder, "Mapping " + VersionText(version) + ".xml");
		}

		/// <summary>Reads the saved mapping; a missing file gives an empty one.</summary>
		public static Dictionary<string, string> LoadMapping(FD.Version version)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			string file = GetMappingFile(version);
			if (!File.Exists(file))
				return result;
			foreach (XElement e in XDocument.Load(file).Root.Elements())
				result[e.Name.LocalName + "|" + (string)e.Attribute("revit")] = (string)e.Attribute("fd");
			return result;
		}

		public static void SaveMapping(FD.Version version, Dictionary<string, string> mapping)
		{
			List<string> keys = new List<string>(mapping.Keys);
			keys.Sort(StringComparer.Ordinal);
			XElement root = new XElement("Mapping", new XAttribute("version", VersionText(version)));
			foreach (string key in keys)
			{
				int i = key.IndexOf('|');
				root.Add(new XElement(key.Substring(0, i), new XAttribute("revit", key.Substring(i + 1)), new XAttribute("fd", mapping[key])));
			}
			Directory.CreateDirectory(ExportSettings.Folder);
			new XDocument(root).Save(GetMappingFile(version));
		}

		/// <summary>
		/// A material entry is its structural type number (one digit, maybe negative) followed by
		/// the name; only the name is shown.
		/// </summary>
		public static string MaterialName(string entry)
		{
			int i = entry.StartsWith("-") ? 1 : 0;
			if (i < entry.Length && char.IsDigit(entry[i]))
				i++;
			return entry.Substring(i);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			mapping = LoadMapping(version);
			List<List<string>> items = new List<List<string>>();
			fetch(items);
			dgvMapping.Rows.Clear();
			AddRows(MATERIAL, items.Count > 0 ? items[0] : null);
			AddRows(PROFILE, items.Count > 1 ? items[1] : null);
		}

		private void AddRows(string kind, List<string> entries)
		{
			if (entries == null)
				return;
			List<string> distinct = new List<string>();
			foreach (string entry in entries)
				if (!string.IsNullOrEmpty(entry) && !distinct.Contains(entry))
					distinct.Add(entry);
			Converter<string, string> show = kind == MATERIAL ? new Converter<string, string>(MaterialName) : (s => s);
			distinct.Sort((a, b) => string.Compare(show(a), show(b), StringComparison.CurrentCultureIgnoreCase));
			foreach (string entry in distinct)
			{
				string fd;
				mapping.TryGetValue(kind + "|" + entry, out fd);
				int row = dgvMapping.Rows.Add(kind, show(entry), fd);
				dgvMapping.Rows[row].Tag = kind + "|" + entry;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			dgvMapping.EndEdit();
			foreach (DataGridViewRow row in dgvMapping.Rows)
			{
				string key = row.Tag as string;
				if (key == null)
					continue;
				string fd = Convert.ToString(row.Cells[colFD.Index].Value).Trim();
				if (fd.Length == 0)
					mapping.Remove(key);
				else
					mapping[key] = fd;
			}
			SaveMapping(version, mapping);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
