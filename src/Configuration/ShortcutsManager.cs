/*
 * A dialog that edits a tree of captions, starting from XML passed in. Each XML element becomes a
 * node whose Tag keeps the element name. When OK is clicked, the tree is written back to XML from
 * those Tags, so element kinds survive the round trip. The result is imported into the resource
 * cache and exposed through Configuration. Cancel leaves Configuration null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace FireRecord.Configuration
{
    /// <summary>
    /// Edits the shortcuts shown in the popup on a double-click in a table cell: groups and the
    /// options in them. OK saves them as shortcuts.xml in the "shortcuts" resource category:
    /// &lt;Shortcuts&gt;&lt;Group Caption=""&gt;&lt;Option Caption=""/&gt;&lt;/Group&gt;&lt;/Shortcuts&gt;
    /// </summary>
    public class ShortcutsManager : Form
    {
        /// <summary>
        /// HideSelection is off so that the chosen group stays highlighted while the user types in
        /// the caption box.
        /// </summary>
        private readonly TreeView tvShortcuts = new TreeView { Name = "tvShortcuts", Left = 12, Top = 12, Width = 260, Height = 220, HideSelection = false };
        private readonly TextBox tbCaption = new TextBox { Name = "tbCaption", Left = 12, Top = 240, Width = 260 };

        public ShortcutsManager(XmlDocument config)
        {
            this.Text = "Shortcuts Manager";
            this.ClientSize = new Size(380, 276);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.AddRange(new Control[] { tvShortcuts, tbCaption,
                NewButton("btnAddGroup", "Add Group", 12, (s, e) => AddNode("Group")),
                NewButton("btnAddOption", "Add Option", 44, (s, e) => AddNode("Option")),
                NewButton("btnRemove", "Remove", 76, (s, e) => tvShortcuts.SelectedNode?.Remove()),
                NewButton("btnOK", "OK", 208, (s, e) => Save()),
                NewButton("btnCancel", "Cancel", 240, (s, e) => this.DialogResult = DialogResult.Cancel) });
            // A click on empty space clears the selection, so new items go to the top.
            tvShortcuts.MouseDown += (s, e) => { if (tvShortcuts.HitTest(e.Location).Node == null) tvShortcuts.SelectedNode = null; };

            // A null configuration or one with no root element gives an empty tree.
            if (config?.DocumentElement != null) Fill(tvShortcuts.Nodes, config.DocumentElement);
            tvShortcuts.ExpandAll();
        }

        /// <summary>
        /// Stays null until Save runs, so callers should read it only after an OK result.
        /// </summary>
        public XmlDocument Configuration { get; private set; }

        private Button NewButton(string name, string text, int top, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Left = 284, Top = top, Width = 84 };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Only element children are read, so comments and text are skipped. A missing Caption
        /// attribute gives an empty node text.
        /// </summary>
        private static void Fill(TreeNodeCollection nodes, XmlElement parent)
        {
            foreach (XmlElement item in parent.ChildNodes.OfType<XmlElement>())
            {
                TreeNode node = nodes.Add(item.GetAttribute("Caption"));
                node.Tag = item.Name;
                Fill(node.Nodes, item);
            }
        }

        // Under the selected group, else at the top; a new group becomes the selection.
        private void AddNode(string kind)
        {
            // A blank caption adds nothing, and the typed text is kept.
            if (string.IsNullOrWhiteSpace(tbCaption.Text)) return;

            TreeNode selected = tvShortcuts.SelectedNode;
            // Nodes go under the selection only when it is a group. With an option selected, the
            // new node goes to the top level. A group added while a group is selected nests inside
            // it.
            TreeNode node = ((string)selected?.Tag == "Group" ? selected.Nodes : tvShortcuts.Nodes).Add(tbCaption.Text.Trim());
            node.Tag = kind;
            node.EnsureVisible();
            // Selecting the new group makes the options added next go inside it.
            if (kind == "Group") tvShortcuts.SelectedNode = node;
            tbCaption.Clear();
        }

        private static void Write(XmlDocument doc, XmlNode parent, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // The node's Tag becomes the element name, either Group or Option from AddNode, or
                // the name read in by Fill.
                XmlElement item = doc.CreateElement((string)node.Tag);
                item.SetAttribute("Caption", node.Text);
                parent.AppendChild(item);
                Write(doc, item, node.Nodes);
            }
        }

        /// <summary>
        /// The XML is saved as shortcuts.xml in a fresh temporary folder because ImportResource
        /// takes a file and uses its file name as the resource name. Overwrite is true, so it
        /// replaces the previous shortcuts.xml in the shortcuts category.
        /// </summary>
        private void Save()
        {
            var doc = new XmlDocument();
            Write(doc, doc.AppendChild(doc.CreateElement("Shortcuts")), tvShortcuts.Nodes);

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            doc.Save(Path.Combine(folder, "shortcuts.xml"));
            NanoTechnologies.Resources.ResourceManager.ImportResource(Path.Combine(folder, "shortcuts.xml"), true, "shortcuts");
            Directory.Delete(folder, true);

            // Configuration is set before DialogResult, because setting DialogResult closes a
            // modal dialog and the caller then reads Configuration.
            this.Configuration = doc;
            this.DialogResult = DialogResult.OK;
        }
    }
}
