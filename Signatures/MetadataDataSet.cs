namespace App.Signatures
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using App.Metadata;

	/// <summary>
	/// The catalog of the open assemblies. The node table holds one row per tree node (check,
	/// key, name, kind, parent key, description); the two record tables hold rows kept for a node
	/// (check, key, text, date). Filling adds to the first record table one row per member of a
	/// node. A key is the module name, then the tokens of the type, member and parameter,
	/// joined by "/".
	/// </summary>
	public class MetadataDataSet : DataSet
	{
		public static readonly string NodeTableName = HexXorDecoder.DecodeHexXor("605741475E46");
		public static readonly string MainTableName = HexXorDecoder.DecodeHexXor("60575C535F57");
		public static readonly string DetailTableName = HexXorDecoder.DecodeHexXor("715D5C46405D5E745E5D45");

		/// <summary>
		/// The key of the node whose rows the main and detail grids show.
		/// </summary>
		public string CurrentKey = "";

		private DataView nodeView;
		private DataView mainView;
		private DataView detailView;
		private System.Collections.ArrayList boundGrids = new System.Collections.ArrayList();
		private System.Drawing.Color alternateColor = System.Drawing.Color.Empty;

		public MetadataDataSet()
		{
			DataTable nodes = this.AddTable(NodeTableName, "Name", "Kind", "Parent", "Description");
			nodes.PrimaryKey = new DataColumn[] { nodes.Columns[1] };
			this.AddTable(MainTableName, "Text", "Date");
			this.AddTable(DetailTableName, "Text", "Date");
			this.nodeView = new DataView(this.Tables[NodeTableName]);
			this.mainView = new DataView(this.Tables[MainTableName]);
			this.detailView = new DataView(this.Tables[DetailTableName]);
		}

		private DataTable AddTable(string name, params string[] columns)
		{
			DataTable table = this.Tables.Add(name);
			table.Columns.Add("Check", typeof(bool)).DefaultValue = false;
			table.Columns.Add("Key", typeof(string));
			foreach (string column in columns)
			{
				table.Columns.Add(column, typeof(string)).DefaultValue = "";
			}
			return table;
		}

		/// <summary>
		/// Flag 4 shows every row; otherwise only the rows of the current node.
		/// </summary>
		private void Bind(DataGrid grid, DataView view, int flags, bool bind)
		{
			view.RowFilter = (flags & 4) != 0 ? "" : "Key = '" + this.CurrentKey.Replace("'", "''") + "'";
			grid.DataSource = bind ? view : null;
			// Mono's grid ends its edit on the current row when the colour changes, so it changes
			// only while the view has rows.
			if (bind && view.Count > 0 && !this.alternateColor.IsEmpty) grid.AlternatingBackColor = this.alternateColor;
			if (bind && !this.boundGrids.Contains(grid)) this.boundGrids.Add(grid);
		}

		public void BindMain(DataGrid grid, bool bind)
		{
			this.Bind(grid, this.mainView, 0, bind);
		}

		public void BindDetail(DataGrid grid, bool bind)
		{
			this.Bind(grid, this.detailView, 0, bind);
		}

		/// <summary>
		/// Adds the rows of the assemblies' modules, types, fields, methods and parameters that
		/// the catalog does not hold yet, then shows the main records in the grid.
		/// </summary>
		public void Populate(DataGrid grid, System.Collections.ArrayList assemblies, int flags)
		{
			foreach (AssemblyLoader assembly in assemblies)
			{
				MetadataTableReader tables = assembly.Tables;
				string module = tables.ModuleTable[0].Name;
				this.AddNode(module, module, "Module", "");
				foreach (TypeDefinition type in tables.TypeDefinitionTable)
				{
					string typeKey = module + "/" + type.Token.ToString("X8");
					this.AddNode(typeKey, type.FullName, "Type", module);
					foreach (FieldDefinition field in type.Fields.Values)
					{
						this.AddNode(typeKey + "/" + field.Token.ToString("X8"), field.Name, "Field", typeKey);
					}
					foreach (MethodDefinition method in type.Methods.Values)
					{
						string methodKey = typeKey + "/" + method.Token.ToString("X8");
						this.AddNode(methodKey, method.Name, "Method", typeKey);
						foreach (ParamDefinition param in method.Parameters.Values)
						{
							this.AddNode(methodKey + "/" + param.Token.ToString("X8"), param.Name, "Param", methodKey);
						}
					}
				}
			}
			this.Bind(grid, this.mainView, flags, true);
		}

		/// <summary>
		/// Binds (or, with false, unbinds) the grid to the node table.
		/// </summary>
		public void Populate(DataGrid grid, int flags, bool bind)
		{
			this.Bind(grid, this.nodeView, flags, bind);
		}

		private void AddNode(string key, string name, string kind, string parent)
		{
			DataTable nodes = this.Tables[NodeTableName];
			if (nodes.Rows.Find(key) != null) return;
			nodes.Rows.Add(new object[] { false, key, name, kind, parent, "" });
			if (parent.Length > 0)
			{
				this.Tables[MainTableName].Rows.Add(new object[] { false, parent, kind + " " + name, DateTime.Today.ToShortDateString() });
			}
		}

		/// <summary>
		/// Forgets the current node, so the node-filtered views show no rows.
		/// </summary>
		public new void Reset()
		{
			this.CurrentKey = "";
			foreach (DataView view in new DataView[] { this.mainView, this.detailView })
			{
				if (view.RowFilter.Length > 0) view.RowFilter = "Key = ''";
			}
		}

		/// <summary>
		/// Removes the records whose node is no longer in the node table.
		/// </summary>
		public void Verify()
		{
			DataTable nodes = this.Tables[NodeTableName];
			foreach (string name in new string[] { MainTableName, DetailTableName })
			{
				foreach (DataRow row in this.Tables[name].Select())
				{
					if (nodes.Rows.Find(row[1]) == null) this.Tables[name].Rows.Remove(row);
				}
			}
		}

		/// <summary>
		/// Shades every other row of the grids that the catalog binds from now on.
		/// </summary>
		public void ApplyAlternate()
		{
			this.alternateColor = System.Drawing.Color.Lavender;
		}

		/// <summary>
		/// Unbinds every grid that the catalog has bound.
		/// </summary>
		public void Release()
		{
			foreach (DataGrid grid in this.boundGrids)
			{
				grid.DataSource = null;
			}
			this.boundGrids.Clear();
		}
	}
}
