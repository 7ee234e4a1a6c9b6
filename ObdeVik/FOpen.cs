/*
 * A modal dialog for choosing a file or a folder below a start path typed into TB_VorlagenPath.
 * Rebuilding puts that text as the root tree node. Selecting a node adds its subfolders and folder
 * shortcuts as child nodes, lists its files that match the CB_Filter pattern, and blanks the
 * preview. Selecting a listed file shows it in the embedded browser, and the OK button is enabled
 * from SelectedFile or SelectedFolder. Before the tree is rebuilt or another node is shown, the
 * image list is cleared and the folder icon is re-added, so index 0 stays the folder image while
 * extension icons follow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObdeVik.Properties;

namespace ObdeVik
{
	public class FOpen : Form
	{
		private System.ComponentModel.IContainer components = null;

		private ComboBox CB_Filter;

		private Button B_Cancel;

		private Button B_FolderUp;

		private Button B_OpenFile;

		private Button B_SelectVorlagenPath;

		private ColumnHeader columnHeader1;

		private GroupBox GB_FilePreview;

		private GroupBox GB_SelectionControl;

		/// <summary>
		/// Shared by TV and LV. Its keys are "folder" and then one entry per file extension seen
		/// since the last clear.
		/// </summary>
		private ImageList imageList1;

		private Label L_Filter;

		private Label L_Pfad;

		/// <summary>
		/// MultiSelect is off, so SelectedItems[0] is the only selection the path code reads.
		/// </summary>
		private ListView LV;

		private Panel P_Body;

		private Panel P_Bottom;

		private Panel P_Head;

		private Panel P_Filterbody;

		private Panel P_Textbody;

		private Splitter splitter1;

		private Splitter splitter2;

		/// <summary>
		/// Holds the start path; its raw text becomes the root node's text and Tag on every
		/// rebuild.
		/// </summary>
		private TextBox TB_VorlagenPath;

		private ToolStripMenuItem MenuAutoOpen;

		private ToolStripMenuItem MenuOpenFolderPath;

		/// <summary>
		/// Every node uses image index 0, so the folder icon must stay first in imageList1.
		/// </summary>
		private TreeView TV;

		private ToolTip toolTip1;

		/// <summary>
		/// Navigate("") is used throughout to blank the preview whenever the listed folder changes.
		/// </summary>
		private WebBrowser WB_Testview;

		private ContextMenuStrip CMS_File;

		private ContextMenuStrip CMS_Folder;

		/// <summary>
		/// Set once in Init. It picks the title, the button text and which property EnDisableButton
		/// checks.
		/// </summary>
		private bool isOpenFolder;

		private List<string> lSupportedExt;

		/// <summary>
		/// Joins the folder path and the list item with a backslash: folder "C:\Data" and item
		/// "f.txt" give "C:\Data\f.txt".
		/// </summary>
		public string SelectedFile
		{
			get
			{
				// Reading this property also stores the result in FileIO.FILEPATH_LASTFILE, so
				// every call, including EnDisableButton on mouse-over, overwrites the remembered
				// file, with an empty string when no list item is selected.
				if (TV.SelectedNode != null && LV.SelectedItems.Count > 0)
				{
					FileIO.FILEPATH_LASTFILE = string.Concat(GetFilePathOfSelectedNode(TV.SelectedNode), "\\", LV.SelectedItems[0].Text);
				}
				else
				{
					// With no tree selection, LV.Tag still holds the node whose files are listed,
					// as set by ShowSubfoldersForNode.
					if (LV.Tag != null && LV.SelectedItems.Count > 0)
					{
						FileIO.FILEPATH_LASTFILE = string.Concat(GetFilePathOfSelectedNode((TreeNode)LV.Tag), "\\", LV.SelectedItems[0].Text);
					}
					else
					{
						FileIO.FILEPATH_LASTFILE = "";
					}
				}
				return FileIO.FILEPATH_LASTFILE;
			}
		}

		/// <summary>
		/// The text box content is returned unchecked, so it can name a folder that does not exist.
		/// </summary>
		public string SelectedFolder
		{
			get
			{
				// Without a tree selection the typed start path counts as the folder.
				string folder;
				if (TV.SelectedNode == null)
				{
					folder = TB_VorlagenPath.Text;
				}
				else
				{
					folder = GetFilePathOfSelectedNode(TV.SelectedNode);
				}
				return folder;
			}
		}

		/// <summary>
		/// Only "*.*" is offered as a filter, so every file is listed.
		/// </summary>
		public FOpen(bool doOpenFolder, string loadedFile = "")
		{
			InitializeComponent();
			Init(doOpenFolder, new List<string>()
			{
				"*.*"
			}, loadedFile);
		}

		/// <summary>
		/// The given extension is listed first, so SelectFirst makes it the starting filter, with
		/// "*.*" as the alternative.
		/// </summary>
		public FOpen(bool doOpenFolder, string extension, string loadedFile = "")
		{
			InitializeComponent();
			Init(doOpenFolder, new List<string>()
			{
				extension,
				"*.*"
			}, loadedFile);
		}

		/// <summary>
		/// List order matters because SelectFirst makes the first entry the active filter.
		/// </summary>
		public FOpen(bool doOpenFolder, List<string> lOfExtensions, string loadedFile = "")
		{
			InitializeComponent();
			Init(doOpenFolder, lOfExtensions, loadedFile);
		}

		/// <summary>
		/// The helper gets the path box and the drop data. Only when it returns true is the tree
		/// rebuilt from the box's text.
		/// </summary>
		private void _DragDrop(object sender, DragEventArgs e)
		{
			string fileName;
			if (ExtTextBox.DragDropFilePath(TB_VorlagenPath, e, out fileName))
			{
				// Clearing drops the cached extension icons. The folder icon goes back first to
				// keep index 0 before InitUnterordner adds nodes.
				imageList1.Images.Clear();
				imageList1.Images.Add("folder", Resources.folder);
				InitUnterordner();
				// After the rebuild, reselects the list entry whose name matches the value
				// returned by the drop.
				foreach (ListViewItem item in LV.Items)
				{
					if (item.Text == fileName)
					{
						item.Selected = true;
					}
				}
			}
		}

		private void _DragEnter(object sender, DragEventArgs e)
		{
			ExtControl.DragEnterHelper(e);
		}

		/// <summary>
		/// Shortcuts become tree nodes only when their target resolves. The key and text are the
		/// shortcut's own file name, but the Tag holds the target, so the path lookup follows the
		/// link. Existing keys are skipped because a node's children are re-added on every
		/// selection.
		/// </summary>
		private void AddPathNode(TreeNode node, string fullpath)
		{
			string targetPath = fullpath;
			if (fullpath.EndsWith(".lnk"))
			{
				targetPath = GetTargetPathFromLNKFile(fullpath, true);
			}
			if (!ExtCollection.IsNullOrEmpty(targetPath))
			{
				string fileName = FileIO.ExtractFileName(fullpath);
				if (!ExtCollection.IsNullOrEmpty(fileName))
				{
					if (!node.Nodes.ContainsKey(fileName))
					{
						// Image 0 is the folder icon. Storing the target in Tag lets
						// GetFilePathOfSelectedNode return it directly instead of joining node
						// texts.
						node.Nodes.Add(fileName, fileName, 0).Tag = targetPath;
					}
				}
			}
		}

		/// <summary>
		/// The start path moves to its parent and the whole tree is rebuilt, so the current
		/// selection is lost.
		/// </summary>
		private void B_FolderUp_Click(object sender, EventArgs e)
		{
			TB_VorlagenPath.Text = FileIO.FOLDER_UP(TB_VorlagenPath.Text);
			imageList1.Images.Clear();
			imageList1.Images.Add("folder", Resources.folder);
			InitUnterordner();
		}

		/// <summary>
		/// The button state is refreshed on hover as well as on list selection, since
		/// SelectedFolder can change without a list event.
		/// </summary>
		private void B_OpenFile_MouseEnter(object sender, EventArgs e)
		{
			EnDisableButton();
		}

		/// <summary>
		/// The tree is rebuilt from the box's text after the chooser returns, whether or not the
		/// text changed.
		/// </summary>
		private void B_SelectVorlagenPath_Click(object sender, EventArgs e)
		{
			imageList1.Images.Clear();
			imageList1.Images.Add("folder", Resources.folder);
			FileIO.ChooseDirectory(TB_VorlagenPath.Text, TB_VorlagenPath);
			InitUnterordner();
		}

		private void CB_Filter_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Falls back to the root node as a selection change does.
				CB_Filter_SelectedIndexChanged(sender, e);
			}
		}

		/// <summary>
		/// The same node is listed again with the new pattern. Its child folders are re-added, but
		/// AddPathNode skips keys that already exist.
		/// </summary>
		private void CB_Filter_SelectedIndexChanged(object sender, EventArgs e)
		{
			TreeNode selectedNode = TV.SelectedNode;
			// With nothing selected, the filter applies to the root node, if one exists.
			if (selectedNode == null)
			{
				if (!ExtCollection.IsNullOrEmpty(TV.Nodes))
				{
					selectedNode = TV.Nodes[0];
				}
			}
			ShowSubfoldersForNode(selectedNode);
		}

		/// <summary>
		/// A node's Tag wins. Otherwise the path is built from node texts up to the root, and outer
		/// backslashes are trimmed: root "C:" &gt; "A" &gt; "B" gives "C:\A\B". A null node gives
		/// "".
		/// </summary>
		private static string GetFilePathOfSelectedNode(TreeNode n)
		{
			string result;
			if (n == null)
			{
				result = "";
			}
			else
			{
				if (n.Tag != null)
				{
					result = n.Tag.ToString();
				}
				else
				{
					string path = "";
					while (true)
					{
						path = string.Concat("\\", n.Text, path);
						n = n.Parent;
						if (n == null)
						{
							// Only one leading backslash is removed, but every trailing one is, so
							// a selected node text ending in "\" leaves no separator at the end.
							if (path.StartsWith("\\"))
							{
								path = path.Substring(1, path.Length - 1);
							}
							while (path.EndsWith("\\"))
							{
								path = path.Substring(0, path.Length - 1);
							}
							result = path;
							break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The target is cut from the raw shortcut text after the "DATA" marker, between the next
		/// two NUL characters. With onlyDirectories it is returned only when it names an existing
		/// folder and not a file; otherwise "" is returned.
		/// </summary>
		private string GetTargetPathFromLNKFile(string filepathLNK, bool onlyDirectories = true)
		{
			// Trace: raw text "…DATA…\0C:\Target\0…" yields "C:\Target", the text between the
			// first two NULs after the marker.
			string targetPath = ExtString.SubstringTo(ExtString.SubstringFrom(ExtString.SubstringFrom(FileIO.ReadAsString(filepathLNK), "DATA", true), "\0", true), "\0", true);
			string result;
			if (onlyDirectories)
			{
				if (!FileIO.Exists(targetPath) && FileIO.ExistsDir(targetPath))
				{
					result = targetPath;
				}
				else
				{
					result = "";
				}
			}
			else
			{
				result = targetPath;
			}
			return result;
		}

		private void Init(bool doOpenFolder, List<string> lOfExtensions, string loadedFile)
		{
			isOpenFolder = doOpenFolder;
			Text = (doOpenFolder ? "Verzeichnis Öffnen" : "Datei Öffnen");
			B_OpenFile.Text = (doOpenFolder ? "&Verzeichnis Öffnen" : "&Datei Öffnen");
			// The list is still empty after InitializeComponent, so "folder" lands at index 0
			// before InitUnterordner creates nodes.
			imageList1.Images.Add("folder", Resources.folder);
			ExtComboBox.AddItemsFromList(CB_Filter, lOfExtensions);
			ExtComboBox.SelectFirst(CB_Filter);
			// The same string serves as the start path and, below, as the file whose folder
			// PreselectLastUsedNode tries to select.
			TB_VorlagenPath.Text = loadedFile;
			InitUnterordner();
			// Extensions handed to the preview browser along with each selected file.
			lSupportedExt = new List<string>();
			this.lSupportedExt.Add("chtml");
			this.lSupportedExt.Add("der");
			this.lSupportedExt.Add("dhtml");
			this.lSupportedExt.Add("htm~");
			this.lSupportedExt.Add("ssh");
			this.lSupportedExt.Add("url");
			this.lSupportedExt.Add("website");
			this.lSupportedExt.Add("xhtm");
			this.lSupportedExt.Add("asp");
			this.lSupportedExt.Add("aspx");
			this.lSupportedExt.Add("css");
			this.lSupportedExt.Add("htm");
			this.lSupportedExt.Add("html");
			this.lSupportedExt.Add("jar");
			this.lSupportedExt.Add("js");
			this.lSupportedExt.Add("json");
			this.lSupportedExt.Add("jsp");
			this.lSupportedExt.Add("mht");
			this.lSupportedExt.Add("pdf");
			this.lSupportedExt.Add("php");
			this.lSupportedExt.Add("svg");
			this.lSupportedExt.Add("xhtml");
			this.lSupportedExt.Add("xml");
			this.lSupportedExt.Add("xsd");
			this.lSupportedExt.Add("509");
			this.lSupportedExt.Add("ahtm");
			this.lSupportedExt.Add("ahtml");
			this.lSupportedExt.Add("art");
			this.lSupportedExt.Add("bpg");
			this.lSupportedExt.Add("cms");
			this.lSupportedExt.Add("cshtml");
			this.lSupportedExt.Add("html5");
			this.lSupportedExt.Add("htmls");
			this.lSupportedExt.Add("ihtml");
			this.lSupportedExt.Add("jhtml");
			this.lSupportedExt.Add("js");
			this.lSupportedExt.Add("jsc");
			this.lSupportedExt.Add("jsf");
			this.lSupportedExt.Add("mhtm");
			this.lSupportedExt.Add("mhtml");
			this.lSupportedExt.Add("mime");
			this.lSupportedExt.Add("pem");
			this.lSupportedExt.Add("php4");
			this.lSupportedExt.Add("php5");
			this.lSupportedExt.Add("phtm");
			this.lSupportedExt.Add("phtml");
			this.lSupportedExt.Add("pjpeg");
			this.lSupportedExt.Add("sht");
			this.lSupportedExt.Add("shtm");
			this.lSupportedExt.Add("shtml");
			this.lSupportedExt.Add("stml");
			this.lSupportedExt.Add("tstream");
			this.lSupportedExt.Add("uhtml");
			this.lSupportedExt.Add("url ");
			this.lSupportedExt.Add("vivo");
			this.lSupportedExt.Add("png");
			this.lSupportedExt.Add("jpg");
			this.lSupportedExt.Add("jpeg");
			this.lSupportedExt.Add("txt");
			this.lSupportedExt.Add("zip");
			this.lSupportedExt.Add("bmp");
			this.lSupportedExt.Add("gif");
			this.lSupportedExt.Add("ico");
			this.lSupportedExt.Add("tif");
			this.lSupportedExt.Add("tiff");
			// The root node created by InitUnterordner must already exist here.
			PreselectLastUsedNode(loadedFile);
			// The drop on the path box is handled by _DragDrop, which rebuilds the tree.
			TB_VorlagenPath.AllowDrop = true;
			TB_VorlagenPath.DragEnter += new DragEventHandler(_DragEnter);
			TB_VorlagenPath.DragDrop += new DragEventHandler(_DragDrop);
			ActiveControl = TB_VorlagenPath;
		}

		/// <summary>
		/// Rebuilds the tree from the typed path. The root's Tag is the raw text, so its path is
		/// used as typed. The preview is blanked first.
		/// </summary>
		private void InitUnterordner()
		{
			// Both views are emptied so that no node or item from the previous start path remains.
			TV.Nodes.Clear();
			LV.Items.Clear();
			WB_Testview.Navigate("");
			TV.Nodes.Add(TB_VorlagenPath.Text);
			TV.Nodes[0].Tag = TB_VorlagenPath.Text;
			// Only the first level is loaded here. Deeper levels are added when a node is selected
			// or when PreselectLastUsedNode needs them.
			ShowSubfoldersForNode(TV.Nodes[0]);
		}

		/// <summary>
		/// The double-click goes through the OK button, so its DialogResult closes the dialog just
		/// as a click would.
		/// </summary>
		private void LV_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			bool nothingSelected = LV.SelectedItems == null || LV.SelectedItems.Count == 0;
			if (!nothingSelected)
			{
				B_OpenFile.PerformClick();
			}
		}

		/// <summary>
		/// The event also fires when the selection is cleared. That case is ignored, so the preview
		/// and button keep their state.
		/// </summary>
		private void LV_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool nothingSelected = LV.SelectedItems == null || LV.SelectedItems.Count == 0;
			if (!nothingSelected)
			{
				ShowSelectedFile(false);
				EnDisableButton();
			}
		}

		private void MenuAutoOpen_Click(object sender, EventArgs e)
		{
			if (LV.SelectedItems == null || LV.SelectedItems.Count == 0)
			{
				return;
			}
			ShowSelectedFile(true);
		}

		/// <summary>
		/// Only the Tag is used, so the root (typed text) and shortcut nodes (link target) open
		/// their stored path. A node without a Tag does nothing.
		/// </summary>
		private void MenuOpenFolderPath_Click(object sender, EventArgs e)
		{
			if (TV.SelectedNode != null)
			{
				if (TV.SelectedNode.Tag != null)
				{
					FileIO.OpenDir(TV.SelectedNode.Tag.ToString());
				}
			}
		}

		/// <summary>
		/// Walks the stored file's folder, relative to the start path, down from the root node. It
		/// loads a node's children on demand when the next segment is missing. Example: start
		/// "C:\Data" and file "C:\Data\A\B\f.txt" give segments "", "A", "B". The empty one is
		/// skipped. Any failure leaves the tree unselected.
		/// </summary>
		private void PreselectLastUsedNode(string lastPath)
		{
			if (!string.IsNullOrEmpty(lastPath))
			{
				string dirPath = FileIO.ExtractDirPath(lastPath);
				if (dirPath.StartsWith(TB_VorlagenPath.Text) && FileIO.ExistsDir(dirPath))
				{
					try
					{
						// What is left is the folder relative to the start path, usually beginning
						// with a backslash, which gives the empty first segment.
						dirPath = dirPath.Replace(TB_VorlagenPath.Text, "");
						string[] segments = dirPath.Split(new char[]
						{
							'\\'
						});
						TreeNode item = TV.Nodes[0];
						if (segments != null && segments.Length != 0)
						{
							for (int i = 0; i < segments.Length; i++)
							{
								string segment = segments[i];
								if (!string.IsNullOrEmpty(segment))
								{
									if (!item.Nodes.ContainsKey(segment))
									{
										// Loads the current node's children when the next segment
										// is missing. Any exception on the way, including one
										// caused by a node that cannot be found, ends in the empty
										// catch below.
										ShowSubfoldersForNode(item);
									}
									item = ExtensionTreeNode.FindNodeByName(item, segment, 0);
								}
							}
							if (item != null)
							{
								// Setting SelectedNode raises BeforeSelect and AfterSelect, which
								// move the highlight and list the node's files.
								TV.SelectedNode = item;
							}
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Icons are cached by extension key. Callers clear the list and re-add "folder" first, so
		/// the folder icon stays at index 0, which the tree uses for every node.
		/// </summary>
		private void ShowFilesFromFolder(string folderPath)
		{
			LV.Items.Clear();
			// The pattern is whatever CB_Filter shows, typed or chosen, for example "*.txt".
			string[] dirFileList = FileIO.GetDirFileList(folderPath, CB_Filter.Text, false);
			if (dirFileList != null)
			{
				for (int i = 0; i < dirFileList.Length; i++)
				{
					string filePath = dirFileList[i].Trim();
					string fileName = FileIO.ExtractFileName(filePath);
					string extension = FileIO.ExtractExtension(filePath);
					// Each extension costs one icon extraction; later files with it reuse the
					// cached image by key.
					if (!imageList1.Images.Keys.Contains(extension))
					{
						// Doubled separators inside a path, but not a leading "\\" network prefix,
						// are collapsed before the icon lookup.
						if (filePath.Contains("\\\\") && !filePath.StartsWith("\\\\"))
						{
							imageList1.Images.Add(extension, Icon.ExtractAssociatedIcon(filePath.Replace("\\\\", "\\")));
						}
						else
						{
							imageList1.Images.Add(extension, IconExtractor.ExtractAssociatedIcon(filePath));
						}
					}
					// The index is looked up by key. With "folder" at 0, extension icons start at
					// index 1.
					ListViewItem listViewItem = new ListViewItem(fileName, imageList1.Images.Keys.IndexOf(extension));
					LV.Items.Add(listViewItem);
				}
			}
			// Widens the single column to the longest listed name.
			LV.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
		}

		/// <summary>
		/// Expects a selected list item; callers check this first. autoOpen hands the path to the
		/// program registered for it, otherwise it is shown in the preview.
		/// </summary>
		private void ShowSelectedFile(bool autoOpen)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Falls back to the node recorded in LV.Tag. If both are null, the folder part is ""
			// and the path becomes "\" plus the item name.
			TreeNode selectedNode = TV.SelectedNode ?? (TreeNode)LV.Tag;
			string filePathOfSelectedNode = GetFilePathOfSelectedNode(selectedNode);
			filePathOfSelectedNode = string.Concat(filePathOfSelectedNode, "\\", LV.SelectedItems[0].Text);
			if (!autoOpen)
			{
				// lSupportedExt is passed with the path to the preview.
				ExtWebBrowser.SecureNavigate(WB_Testview, filePathOfSelectedNode, lSupportedExt);
			}
			else
			{
				System.Diagnostics.Process.Start(filePathOfSelectedNode);
			}
		}

		/// <summary>
		/// A null node does nothing, so a filter change on an empty tree has no effect.
		/// </summary>
		private void ShowSubfoldersForNode(TreeNode node)
		{
			if (node != null)
			{
				// Recorded so SelectedFile and ShowSelectedFile can find the listed folder when no
				// tree node is selected.
				LV.Tag = node;
				WB_Testview.Navigate("");
				string filePathOfSelectedNode = GetFilePathOfSelectedNode(node);
				// Subfolders are always listed with "*.*", independent of the file filter.
				string[] dirFolderList = FileIO.GetDirFolderList(filePathOfSelectedNode, "*.*", false);
				if (dirFolderList != null)
				{
					for (int i = 0; i < dirFolderList.Length; i++)
					{
						AddPathNode(node, dirFolderList[i]);
					}
				}
				// Shortcuts are offered as folders alongside the real subfolders.
				string[] dirFileList = FileIO.GetDirFileList(filePathOfSelectedNode, "*.lnk", false);
				if (dirFileList != null)
				{
					for (int j = 0; j < dirFileList.Length; j++)
					{
						AddPathNode(node, dirFileList[j]);
					}
				}
				// Expanding shows the children just added, so the next level is visible at once.
				node.Expand();
				// Files are listed with the pattern currently typed or chosen in CB_Filter.
				ShowFilesFromFolder(filePathOfSelectedNode);
			}
		}

		/// <summary>
		/// Only Enter rebuilds the tree; other keys just edit the path text.
		/// </summary>
		private void TB_VorlagenPath_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				imageList1.Images.Clear();
				imageList1.Images.Add("folder", Resources.folder);
				InitUnterordner();
			}
		}

		/// <summary>
		/// The image list is reset before the new folder's files are listed, so icons of the old
		/// folder are dropped.
		/// </summary>
		private void TV_AfterSelect(object sender, TreeViewEventArgs e)
		{
			imageList1.Images.Clear();
			imageList1.Images.Add("folder", Resources.folder);
			ShowSubfoldersForNode(e.Node);
			// TV_BeforeSelect turns this highlight back to white when the selection moves.
			e.Node.BackColor = Color.LightBlue;
		}

		/// <summary>
		/// Clears the highlight on the old node before the selection moves; TV_AfterSelect colours
		/// the new one.
		/// </summary>
		private void TV_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (TV.SelectedNode != null)
			{
				TV.SelectedNode.BackColor = Color.White;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Folder mode only needs a folder path; file mode needs a selected file.
		/// </summary>
		private void EnDisableButton()
		{
			if (isOpenFolder)
			{
				this.B_OpenFile.Enabled = !ExtCollection.IsNullOrEmpty(SelectedFolder);
			}
			else
			{
				this.B_OpenFile.Enabled = !ExtCollection.IsNullOrEmpty(SelectedFile);
			}
		}

		/// <summary>
		/// KeyPreview lets Escape close the dialog from any focused control.
		/// </summary>
		private void FOpen_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}
		
		/// <summary>
		/// Lays out the path bar at the top, the tree, filter and file list on the left with the
		/// preview on the right, and OK and Cancel at the bottom. AcceptButton and CancelButton map
		/// Enter and Escape to these buttons, whose DialogResult values close the dialog.
		/// KeyPreview lets FOpen_KeyDown see keys first.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			B_SelectVorlagenPath = new Button();
			P_Head = new Panel();
			P_Textbody = new Panel();
			TB_VorlagenPath = new TextBox();
			L_Pfad = new Label();
			B_FolderUp = new Button();
			P_Body = new Panel();
			GB_FilePreview = new GroupBox();
			WB_Testview = new WebBrowser();
			splitter1 = new Splitter();
			GB_SelectionControl = new GroupBox();
			LV = new ListView();
			columnHeader1 = new ColumnHeader();
			CMS_File = new ContextMenuStrip(components);
			MenuAutoOpen = new ToolStripMenuItem();
			imageList1 = new ImageList(components);
			P_Filterbody = new Panel();
			CB_Filter = new ComboBox();
			L_Filter = new Label();
			splitter2 = new Splitter();
			TV = new TreeView();
			CMS_Folder = new ContextMenuStrip(components);
			MenuOpenFolderPath = new ToolStripMenuItem();
			P_Bottom = new Panel();
			B_Cancel = new Button();
			B_OpenFile = new Button();
			toolTip1 = new ToolTip(components);
			P_Head.SuspendLayout();
			P_Textbody.SuspendLayout();
			P_Body.SuspendLayout();
			GB_FilePreview.SuspendLayout();
			GB_SelectionControl.SuspendLayout();
			CMS_File.SuspendLayout();
			P_Filterbody.SuspendLayout();
			CMS_Folder.SuspendLayout();
			P_Bottom.SuspendLayout();
			SuspendLayout();
			B_SelectVorlagenPath.BackColor = Color.Transparent;
			B_SelectVorlagenPath.BackgroundImage = Resources.folder2;
			B_SelectVorlagenPath.BackgroundImageLayout = ImageLayout.Zoom;
			B_SelectVorlagenPath.Dock = DockStyle.Left;
			B_SelectVorlagenPath.Location = new Point(0, 0);
			B_SelectVorlagenPath.Margin = new Padding(0);
			B_SelectVorlagenPath.Name = "B_SelectVorlagenPath";
			B_SelectVorlagenPath.Size = new Size(32, 32);
			B_SelectVorlagenPath.TabIndex = 3;
			B_SelectVorlagenPath.TextAlign = ContentAlignment.TopLeft;
			toolTip1.SetToolTip(B_SelectVorlagenPath, "Verzeichnis auswählen");
			B_SelectVorlagenPath.UseCompatibleTextRendering = true;
			B_SelectVorlagenPath.UseVisualStyleBackColor = false;
			B_SelectVorlagenPath.Click += new EventHandler(B_SelectVorlagenPath_Click);
			P_Head.BackColor = Color.Transparent;
			P_Head.Controls.Add(P_Textbody);
			P_Head.Controls.Add(L_Pfad);
			P_Head.Controls.Add(B_FolderUp);
			P_Head.Controls.Add(B_SelectVorlagenPath);
			P_Head.Dock = DockStyle.Top;
			P_Head.Location = new Point(7, 6);
			P_Head.Margin = new Padding(0);
			P_Head.Name = "P_Head";
			P_Head.Size = new Size(994, 32);
			P_Head.TabIndex = 0;
			P_Textbody.Controls.Add(TB_VorlagenPath);
			P_Textbody.Dock = DockStyle.Fill;
			P_Textbody.Location = new Point(145, 0);
			P_Textbody.Name = "P_Textbody";
			P_Textbody.Padding = new Padding(4);
			P_Textbody.Size = new Size(849, 32);
			P_Textbody.TabIndex = 4;
			TB_VorlagenPath.AllowDrop = true;
			TB_VorlagenPath.Dock = DockStyle.Fill;
			TB_VorlagenPath.Location = new Point(4, 4);
			TB_VorlagenPath.Margin = new Padding(4);
			TB_VorlagenPath.Name = "TB_VorlagenPath";
			TB_VorlagenPath.Size = new Size(841, 23);
			TB_VorlagenPath.TabIndex = 5;
			TB_VorlagenPath.KeyUp += new KeyEventHandler(TB_VorlagenPath_KeyUp);
			L_Pfad.Dock = DockStyle.Left;
			L_Pfad.ForeColor = SystemColors.ScrollBar;
			L_Pfad.Location = new Point(64, 0);
			L_Pfad.Margin = new Padding(0);
			L_Pfad.Name = "L_Pfad";
			L_Pfad.Padding = new Padding(3, 0, 0, 0);
			L_Pfad.Size = new Size(81, 32);
			L_Pfad.TabIndex = 1;
			L_Pfad.Text = "Start-Pfad";
			L_Pfad.TextAlign = ContentAlignment.MiddleLeft;
			B_FolderUp.BackColor = Color.Transparent;
			B_FolderUp.BackgroundImage = Resources.folder_up2;
			B_FolderUp.BackgroundImageLayout = ImageLayout.Zoom;
			B_FolderUp.Dock = DockStyle.Left;
			B_FolderUp.Location = new Point(32, 0);
			B_FolderUp.Name = "B_FolderUp";
			B_FolderUp.Size = new Size(32, 32);
			B_FolderUp.TabIndex = 2;
			toolTip1.SetToolTip(B_FolderUp, "Ins übergeordnete Verzeichnis wechseln");
			B_FolderUp.UseVisualStyleBackColor = false;
			B_FolderUp.Click += new EventHandler(B_FolderUp_Click);
			P_Body.BackColor = Color.Transparent;
			P_Body.Controls.Add(GB_FilePreview);
			P_Body.Controls.Add(splitter1);
			P_Body.Controls.Add(GB_SelectionControl);
			P_Body.Dock = DockStyle.Fill;
			P_Body.Location = new Point(7, 38);
			P_Body.Name = "P_Body";
			P_Body.Size = new Size(994, 669);
			P_Body.TabIndex = 6;
			GB_FilePreview.Controls.Add(WB_Testview);
			GB_FilePreview.Dock = DockStyle.Fill;
			GB_FilePreview.Location = new Point(363, 0);
			GB_FilePreview.Name = "GB_FilePreview";
			GB_FilePreview.Padding = new Padding(2, 0, 2, 3);
			GB_FilePreview.Size = new Size(631, 669);
			GB_FilePreview.TabIndex = 15;
			GB_FilePreview.TabStop = false;
			WB_Testview.Dock = DockStyle.Fill;
			WB_Testview.Location = new Point(2, 16);
			WB_Testview.MinimumSize = new Size(20, 20);
			WB_Testview.Name = "WB_Testview";
			WB_Testview.Size = new Size(627, 650);
			WB_Testview.TabIndex = 3;
			splitter1.BackColor = Color.Silver;
			splitter1.Location = new Point(360, 0);
			splitter1.Name = "splitter1";
			splitter1.Size = new Size(3, 669);
			splitter1.TabIndex = 14;
			splitter1.TabStop = false;
			GB_SelectionControl.Controls.Add(LV);
			GB_SelectionControl.Controls.Add(P_Filterbody);
			GB_SelectionControl.Controls.Add(splitter2);
			GB_SelectionControl.Controls.Add(TV);
			GB_SelectionControl.Dock = DockStyle.Left;
			GB_SelectionControl.Location = new Point(0, 0);
			GB_SelectionControl.Name = "GB_SelectionControl";
			GB_SelectionControl.Padding = new Padding(2, 0, 2, 2);
			GB_SelectionControl.Size = new Size(360, 669);
			GB_SelectionControl.TabIndex = 7;
			GB_SelectionControl.TabStop = false;
			LV.AutoArrange = false;
			LV.Columns.AddRange(new ColumnHeader[]
			{
columnHeader1
			});
			LV.ContextMenuStrip = CMS_File;
			LV.Dock = DockStyle.Fill;
			LV.HideSelection = false;
			LV.LabelWrap = false;
			LV.Location = new Point(2, 287);
			LV.MultiSelect = false;
			LV.Name = "LV";
			LV.ShowGroups = false;
			LV.ShowItemToolTips = true;
			LV.Size = new Size(356, 380);
			LV.SmallImageList = imageList1;
			LV.TabIndex = 13;
			LV.UseCompatibleStateImageBehavior = false;
			LV.View = View.Details;
			LV.SelectedIndexChanged += new EventHandler(LV_SelectedIndexChanged);
			LV.MouseDoubleClick += new MouseEventHandler(LV_MouseDoubleClick);
			columnHeader1.Text = "Filename";
			columnHeader1.Width = 230;
			CMS_File.Items.AddRange(new ToolStripItem[]
			{
MenuAutoOpen
			});
			CMS_File.Name = "CMS_lv";
			CMS_File.Size = new Size(257, 26);
			MenuAutoOpen.Name = "MenuAutoOpen";
			MenuAutoOpen.Size = new Size(256, 22);
			MenuAutoOpen.Text = "Datei mit Standardprogram öffnen";
			MenuAutoOpen.Click += new EventHandler(MenuAutoOpen_Click);
			imageList1.ColorDepth = ColorDepth.Depth32Bit;
			imageList1.ImageSize = new Size(18, 18);
			imageList1.TransparentColor = Color.Transparent;
			P_Filterbody.Controls.Add(CB_Filter);
			P_Filterbody.Controls.Add(L_Filter);
			P_Filterbody.Dock = DockStyle.Top;
			P_Filterbody.Location = new Point(2, 259);
			P_Filterbody.Name = "P_Filterbody";
			P_Filterbody.Padding = new Padding(2);
			P_Filterbody.Size = new Size(356, 28);
			P_Filterbody.TabIndex = 10;
			CB_Filter.Dock = DockStyle.Left;
			CB_Filter.FormattingEnabled = true;
			CB_Filter.Location = new Point(47, 2);
			CB_Filter.Name = "CB_Filter";
			CB_Filter.Size = new Size(59, 24);
			CB_Filter.TabIndex = 12;
			CB_Filter.SelectedIndexChanged += new EventHandler(CB_Filter_SelectedIndexChanged);
			CB_Filter.KeyUp += new KeyEventHandler(CB_Filter_KeyUp);
			L_Filter.Dock = DockStyle.Left;
			L_Filter.ForeColor = SystemColors.ScrollBar;
			L_Filter.Location = new Point(2, 2);
			L_Filter.Name = "L_Filter";
			L_Filter.Padding = new Padding(0, 3, 0, 0);
			L_Filter.Size = new Size(45, 24);
			L_Filter.TabIndex = 11;
			L_Filter.Text = "Filter";
			splitter2.Cursor = Cursors.HSplit;
			splitter2.Dock = DockStyle.Top;
			splitter2.Location = new Point(2, 256);
			splitter2.Name = "splitter2";
			splitter2.Size = new Size(356, 3);
			splitter2.TabIndex = 9;
			splitter2.TabStop = false;
			TV.ContextMenuStrip = CMS_Folder;
			TV.Dock = DockStyle.Top;
			TV.ImageIndex = 0;
			TV.ImageList = imageList1;
			TV.Location = new Point(2, 16);
			TV.Name = "TV";
			TV.SelectedImageIndex = 0;
			TV.Size = new Size(356, 240);
			TV.TabIndex = 8;
			TV.BeforeSelect += new TreeViewCancelEventHandler(TV_BeforeSelect);
			TV.AfterSelect += new TreeViewEventHandler(TV_AfterSelect);
			CMS_Folder.Items.AddRange(new ToolStripItem[]
			{
MenuOpenFolderPath
			});
			CMS_Folder.Name = "CMS_Folder";
			CMS_Folder.Size = new Size(164, 26);
			MenuOpenFolderPath.Name = "MenuOpenFolderPath";
			MenuOpenFolderPath.Size = new Size(163, 22);
			MenuOpenFolderPath.Text = "Dateipfad öffnen";
			MenuOpenFolderPath.Click += new EventHandler(MenuOpenFolderPath_Click);
			P_Bottom.BackColor = Color.Transparent;
			P_Bottom.Controls.Add(B_Cancel);
			P_Bottom.Controls.Add(B_OpenFile);
			P_Bottom.Dock = DockStyle.Bottom;
			P_Bottom.Location = new Point(7, 707);
			P_Bottom.Margin = new Padding(0);
			P_Bottom.Name = "P_Bottom";
			P_Bottom.Padding = new Padding(2);
			P_Bottom.Size = new Size(994, 40);
			P_Bottom.TabIndex = 16;
			B_Cancel.BackColor = Color.Gainsboro;
			B_Cancel.DialogResult = DialogResult.Cancel;
			B_Cancel.Dock = DockStyle.Left;
			B_Cancel.ForeColor = Color.Black;
			B_Cancel.Location = new Point(182, 2);
			B_Cancel.Name = "B_Cancel";
			B_Cancel.Size = new Size(180, 36);
			B_Cancel.TabIndex = 18;
			B_Cancel.Text = "&Abbrechen";
			B_Cancel.UseVisualStyleBackColor = false;
			B_OpenFile.BackColor = Color.Gainsboro;
			B_OpenFile.DialogResult = DialogResult.OK;
			B_OpenFile.Dock = DockStyle.Left;
			B_OpenFile.ForeColor = Color.Black;
			B_OpenFile.Location = new Point(2, 2);
			B_OpenFile.Name = "B_OpenFile";
			B_OpenFile.Size = new Size(180, 36);
			B_OpenFile.TabIndex = 17;
			B_OpenFile.Text = "&Datei Öffnen";
			B_OpenFile.UseVisualStyleBackColor = false;
			B_OpenFile.MouseEnter += new EventHandler(B_OpenFile_MouseEnter);
			AcceptButton = B_OpenFile;
			AutoScaleDimensions = new SizeF(8f, 16f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.DimGray;
			CancelButton = B_Cancel;
			ClientSize = new Size(1008, 753);
			Controls.Add(P_Body);
			Controls.Add(P_Bottom);
			Controls.Add(P_Head);
			DoubleBuffered = true;
			Font = new Font("MS Reference Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			KeyPreview = true;
			Margin = new Padding(4);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FOpen";
			Padding = new Padding(7, 6, 7, 6);
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Datei Öffnen";
			KeyDown += new KeyEventHandler(FOpen_KeyDown);
			P_Head.ResumeLayout(false);
			P_Textbody.ResumeLayout(false);
			P_Textbody.PerformLayout();
			P_Body.ResumeLayout(false);
			GB_FilePreview.ResumeLayout(false);
			GB_SelectionControl.ResumeLayout(false);
			CMS_File.ResumeLayout(false);
			P_Filterbody.ResumeLayout(false);
			CMS_Folder.ResumeLayout(false);
			P_Bottom.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
