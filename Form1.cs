/*
 * Runs the main window of a tabbed rich text editor. NewTab builds each tab page with an editor at
 * Controls[0], a search pane at Controls[1] and a replace pane at Controls[2], and every
 * GetRichTextBox, GetUserSearch and GetUserReplace lookup depends on that order. A tab title
 * ending in "*" marks unsaved changes, and the tab's ToolTipText holds the file path, which stays
 * empty until the document is opened or saved and decides whether CheckSave goes to SaveAs or
 * SaveDirect. The Check methods copy the selected editor's selection, font, undo history and the
 * clipboard into the enabled, checked and icon states of buttons and menu items; they run on
 * selection and tab changes and as menus open. The constructor joins the clipboard viewer chain,
 * WndProc relays that chain's messages and FormClosing leaves it, while printing goes through one
 * PrintDocument whose BeginPrint and PrintPage handlers share nextPageStart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace TextEditor
{
    public class Form1 : Form
    {
        /// <summary>
        /// Tab control hit-test message sent by tabControl_MouseDown; the native control answers
        /// with the zero-based index of the tab under the given point, or -1 when the point is on
        /// no tab.
        /// </summary>
        private const int TCM_HITTEST = 0x130D;

        /// <summary>
        /// Flags that the hit test reports about where the point fell; being a bit set, TCHT_ONITEM
        /// can stand for both icon and label at once.
        /// </summary>
        [Flags]
        private enum TCHITTESTFLAGS : int
        {
            TCHT_NOWHERE = 0x0001,
            TCHT_ONITEMICON = 0x0002,
            TCHT_ONITEMLABEL = 0x0004,
            /// <summary>
            /// Combines the icon and label bits, so its value is 0x0002 | 0x0004 = 0x0006.
            /// </summary>
            TCHT_ONITEM = (TCHT_ONITEMICON | TCHT_ONITEMLABEL)
        }
        /// <summary>
        /// Sequential layout keeps the fields in the order the native hit-test structure expects:
        /// the point's two ints first, then the flags. It is passed by ref so the control can write
        /// its result back into it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct TCHITTESTINFO
        {
            /// <summary>
            /// Takes the mouse position in the tab control's own client coordinates, which is what
            /// the hit test expects; flags is only preset here, as the hit test reports its own
            /// answer in that field.
            /// </summary>
            public TCHITTESTINFO(int x, int y)
            {
                pt = new Point(x, y);
                flags = TCHITTESTFLAGS.TCHT_ONITEM;
            }
            public Point pt;
            public TCHITTESTFLAGS flags;
        }
        /// <summary>
        /// Overload used for the tab hit test; the struct goes by ref so the native side reads the
        /// point and fills the flags.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hwnd, int msg, IntPtr wParam, ref TCHITTESTINFO lParam);
        /// <summary>
        /// Adds this window to the clipboard viewer chain and returns the handle of the viewer that
        /// was first before it, which the constructor keeps as nextClipboardViewer.
        /// </summary>
        [DllImport("User32.dll")]
        protected static extern int SetClipboardViewer(int hWndNewViewer);
        /// <summary>
        /// Takes this window out of the clipboard viewer chain and links the window before it to
        /// hWndNewNext; FormClosing calls it with nextClipboardViewer.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);
        /// <summary>
        /// Plain SendMessage overload that WndProc uses to pass clipboard chain messages on to the
        /// next viewer unchanged.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(
              IntPtr hwnd,
              int wMsg,
              IntPtr wParam,
              IntPtr lParam
              );


        /// <summary>
        /// True between OpenFullScreen and CloseFullScreen; menuFullScreen_Click picks the
        /// direction from it and butCloseFullScreen_Click acts only while it is set.
        /// </summary>
        private bool isFull = false;
        private bool can_work = true;
        /// <summary>
        /// Window width and height saved by OpenFullScreen, read back by CloseFullScreen.
        /// </summary>
        private int oldWidth, oldHeight;
        /// <summary>
        /// Window position saved by OpenFullScreen, restored by CloseFullScreen.
        /// </summary>
        private Point oldPoint;
        /// <summary>
        /// Tab page that was last right-clicked in the tab strip; the tab context menu handlers act
        /// on it instead of on the selected tab. It stays null until the first right-click lands on
        /// a tab.
        /// </summary>
        TabPage hotTab;
        /// <summary>
        /// Handle of the window after this one in the clipboard viewer chain; set in the
        /// constructor, replaced when a CHANGECBCHAIN message names it as leaving, and handed to
        /// ChangeClipboardChain when the form closes.
        /// </summary>
        IntPtr nextClipboardViewer;
        /// <summary>
        /// Whether the font box was clicked since it last lost focus or last applied a font;
        /// comboFonts_DropDownClosed needs it before changing the font of selected text.
        /// </summary>
        bool canFont = false;
        /// <summary>
        /// Character index where the next printed page begins; BeginPrint sets it to 0 and each
        /// PrintPage call moves it forward.
        /// </summary>
        int nextPageStart = 0;

        /// <summary>
        /// Container for the components created with it in InitializeComponent (the two context
        /// menus and the tooltip); Dispose releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the component container only when disposing is true, meaning Dispose was called
        /// and not a finalizer, and always lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTabs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNewTab = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCloseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCloseAllTab = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomPlus = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomMinus = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNoZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFullScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFormatBar = new System.Windows.Forms.ToolStripMenuItem();
            this.formatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLeftAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCenterAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRightAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFontStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBold = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItalic = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUnderline = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrike = new System.Windows.Forms.ToolStripMenuItem();
            this.butCloseFullScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.butAddTab = new System.Windows.Forms.ToolStripButton();
            this.butRemoveTab = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.butNew = new System.Windows.Forms.ToolStripButton();
            this.butOpen = new System.Windows.Forms.ToolStripButton();
            this.butSave = new System.Windows.Forms.ToolStripButton();
            this.butPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.butCut = new System.Windows.Forms.ToolStripButton();
            this.butCopy = new System.Windows.Forms.ToolStripButton();
            this.butPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.butUndo = new System.Windows.Forms.ToolStripButton();
            this.butRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuTabs = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextSave = new System.Windows.Forms.ToolStripMenuItem();
            this.contextClose = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCloseAllBut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.contextNewTab = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextCut = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.contextSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.formatStrip = new System.Windows.Forms.ToolStrip();
            this.butBold = new System.Windows.Forms.ToolStripButton();
            this.butItalic = new System.Windows.Forms.ToolStripButton();
            this.butUnderline = new System.Windows.Forms.ToolStripButton();
            this.butStrike = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.butLeftAlign = new System.Windows.Forms.ToolStripButton();
            this.butCentered = new System.Windows.Forms.ToolStripButton();
            this.butRightAlign = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.comboFonts = new System.Windows.Forms.ToolStripComboBox();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.contextMenuTabs.SuspendLayout();
            this.contextMenuBox.SuspendLayout();
            this.formatStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 394);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(642, 22);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip1";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuTabs,
            this.menuEdit,
            this.menuView,
            this.formatToolStripMenuItem,
            this.butCloseFullScreen});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip.Size = new System.Drawing.Size(642, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNew,
            this.menuOpen,
            this.menuSave,
            this.menuSaveAs,
            this.toolStripSeparator3,
            this.menuPageSetup,
            this.menuPrintPreview,
            this.menuPrint,
            this.toolStripSeparator4,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(35, 20);
            this.menuFile.Text = "File";
            this.menuFile.DropDownOpening += new System.EventHandler(this.menuFile_DropDownOpening);
            // 
            // menuNew
            // 
            this.menuNew.Image = ((System.Drawing.Image)(resources.GetObject("menuNew.Image")));
            this.menuNew.Name = "menuNew";
            this.menuNew.Size = new System.Drawing.Size(148, 22);
            this.menuNew.Text = "New...";
            this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
            // 
            // menuOpen
            // 
            this.menuOpen.Image = ((System.Drawing.Image)(resources.GetObject("menuOpen.Image")));
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Size = new System.Drawing.Size(148, 22);
            this.menuOpen.Text = "Open...";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuSave
            // 
            this.menuSave.Image = ((System.Drawing.Image)(resources.GetObject("menuSave.Image")));
            this.menuSave.Name = "menuSave";
            this.menuSave.Size = new System.Drawing.Size(148, 22);
            this.menuSave.Text = "Save";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuSaveAs
            // 
            this.menuSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("menuSaveAs.Image")));
            this.menuSaveAs.Name = "menuSaveAs";
            this.menuSaveAs.Size = new System.Drawing.Size(148, 22);
            this.menuSaveAs.Text = "Save As...";
            this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // menuPageSetup
            // 
            this.menuPageSetup.Name = "menuPageSetup";
            this.menuPageSetup.Size = new System.Drawing.Size(148, 22);
            this.menuPageSetup.Text = "Page Setup";
            this.menuPageSetup.Click += new System.EventHandler(this.menuPageSetup_Click);
            // 
            // menuPrintPreview
            // 
            this.menuPrintPreview.Name = "menuPrintPreview";
            this.menuPrintPreview.Size = new System.Drawing.Size(148, 22);
            this.menuPrintPreview.Text = "Print Preview";
            this.menuPrintPreview.Click += new System.EventHandler(this.menuPrintPreview_Click);
            // 
            // menuPrint
            // 
            this.menuPrint.Image = ((System.Drawing.Image)(resources.GetObject("menuPrint.Image")));
            this.menuPrint.Name = "menuPrint";
            this.menuPrint.Size = new System.Drawing.Size(148, 22);
            this.menuPrint.Text = "Print";
            this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(145, 6);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(148, 22);
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuTabs
            // 
            this.menuTabs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNewTab,
            this.menuCloseTab,
            this.toolStripSeparator2,
            this.menuCloseAllTab});
            this.menuTabs.Name = "menuTabs";
            this.menuTabs.Size = new System.Drawing.Size(42, 20);
            this.menuTabs.Text = "Tabs";
            this.menuTabs.DropDownOpening += new System.EventHandler(this.menuTabs_DropDownOpening);
            // 
            // menuNewTab
            // 
            this.menuNewTab.Image = ((System.Drawing.Image)(resources.GetObject("menuNewTab.Image")));
            this.menuNewTab.Name = "menuNewTab";
            this.menuNewTab.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.menuNewTab.Size = new System.Drawing.Size(174, 22);
            this.menuNewTab.Text = "New Tab";
            this.menuNewTab.Click += new System.EventHandler(this.menuNewTab_Click);
            // 
            // menuCloseTab
            // 
            this.menuCloseTab.Image = ((System.Drawing.Image)(resources.GetObject("menuCloseTab.Image")));
            this.menuCloseTab.Name = "menuCloseTab";
            this.menuCloseTab.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.menuCloseTab.Size = new System.Drawing.Size(174, 22);
            this.menuCloseTab.Text = "Close Tab";
            this.menuCloseTab.Click += new System.EventHandler(this.menuCloseTab_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(171, 6);
            // 
            // menuCloseAllTab
            // 
            this.menuCloseAllTab.Name = "menuCloseAllTab";
            this.menuCloseAllTab.Size = new System.Drawing.Size(174, 22);
            this.menuCloseAllTab.Text = "Close All Tabs";
            this.menuCloseAllTab.Click += new System.EventHandler(this.menuCloseAllTab_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUndo,
            this.menuRedo,
            this.toolStripSeparator5,
            this.menuCut,
            this.menuCopy,
            this.menuPaste,
            this.menuDelete,
            this.toolStripSeparator6,
            this.menuSelectAll,
            this.toolStripSeparator7,
            this.menuFind,
            this.menuReplace});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(37, 20);
            this.menuEdit.Text = "Edit";
            this.menuEdit.DropDownOpening += new System.EventHandler(this.menuEdit_DropDownOpening);
            this.menuEdit.DropDownOpened += new System.EventHandler(this.menuEdit_DropDownOpening);
            // 
            // menuUndo
            // 
            this.menuUndo.Image = ((System.Drawing.Image)(resources.GetObject("menuUndo.Image")));
            this.menuUndo.Name = "menuUndo";
            this.menuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.menuUndo.Size = new System.Drawing.Size(174, 22);
            this.menuUndo.Text = "Undo";
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.Image = ((System.Drawing.Image)(resources.GetObject("menuRedo.Image")));
            this.menuRedo.Name = "menuRedo";
            this.menuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.menuRedo.Size = new System.Drawing.Size(174, 22);
            this.menuRedo.Text = "Redo";
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(171, 6);
            // 
            // menuCut
            // 
            this.menuCut.Image = ((System.Drawing.Image)(resources.GetObject("menuCut.Image")));
            this.menuCut.Name = "menuCut";
            this.menuCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.menuCut.Size = new System.Drawing.Size(174, 22);
            this.menuCut.Text = "Cut";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.Image = ((System.Drawing.Image)(resources.GetObject("menuCopy.Image")));
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuCopy.Size = new System.Drawing.Size(174, 22);
            this.menuCopy.Text = "Copy";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.Image = ((System.Drawing.Image)(resources.GetObject("menuPaste.Image")));
            this.menuPaste.Name = "menuPaste";
            this.menuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.menuPaste.Size = new System.Drawing.Size(174, 22);
            this.menuPaste.Text = "Paste";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.Image = ((System.Drawing.Image)(resources.GetObject("menuDelete.Image")));
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.menuDelete.Size = new System.Drawing.Size(174, 22);
            this.menuDelete.Text = "Delete";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(171, 6);
            // 
            // menuSelectAll
            // 
            this.menuSelectAll.Name = "menuSelectAll";
            this.menuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.menuSelectAll.Size = new System.Drawing.Size(174, 22);
            this.menuSelectAll.Text = "Select All";
            this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(171, 6);
            // 
            // menuFind
            // 
            this.menuFind.Name = "menuFind";
            this.menuFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.menuFind.Size = new System.Drawing.Size(174, 22);
            this.menuFind.Text = "Find...";
            this.menuFind.Click += new System.EventHandler(this.menuFind_Click);
            // 
            // menuReplace
            // 
            this.menuReplace.Name = "menuReplace";
            this.menuReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.menuReplace.Size = new System.Drawing.Size(174, 22);
            this.menuReplace.Text = "Replace...";
            this.menuReplace.Click += new System.EventHandler(this.menuReplace_Click);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuZoom,
            this.toolStripSeparator10,
            this.menuFullScreen,
            this.toolStripSeparator11,
            this.menuStatusBar,
            this.menuToolBar,
            this.menuFormatBar});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(41, 20);
            this.menuView.Text = "View";
            this.menuView.DropDownOpening += new System.EventHandler(this.menuView_DropDownOpening);
            // 
            // menuZoom
            // 
            this.menuZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuZoomPlus,
            this.menuZoomMinus,
            this.menuNoZoom});
            this.menuZoom.Image = ((System.Drawing.Image)(resources.GetObject("menuZoom.Image")));
            this.menuZoom.Name = "menuZoom";
            this.menuZoom.Size = new System.Drawing.Size(204, 22);
            this.menuZoom.Text = "Zoom";
            // 
            // menuZoomPlus
            // 
            this.menuZoomPlus.Image = ((System.Drawing.Image)(resources.GetObject("menuZoomPlus.Image")));
            this.menuZoomPlus.Name = "menuZoomPlus";
            this.menuZoomPlus.Size = new System.Drawing.Size(132, 22);
            this.menuZoomPlus.Text = "Zoom In";
            this.menuZoomPlus.Click += new System.EventHandler(this.menuZoomPlus_Click);
            // 
            // menuZoomMinus
            // 
            this.menuZoomMinus.Image = ((System.Drawing.Image)(resources.GetObject("menuZoomMinus.Image")));
            this.menuZoomMinus.Name = "menuZoomMinus";
            this.menuZoomMinus.Size = new System.Drawing.Size(132, 22);
            this.menuZoomMinus.Text = "Zoom Out";
            this.menuZoomMinus.Click += new System.EventHandler(this.menuZoomMinus_Click);
            // 
            // menuNoZoom
            // 
            this.menuNoZoom.Name = "menuNoZoom";
            this.menuNoZoom.Size = new System.Drawing.Size(132, 22);
            this.menuNoZoom.Text = "Normal";
            this.menuNoZoom.Click += new System.EventHandler(this.menuNoZoom_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(201, 6);
            // 
            // menuFullScreen
            // 
            this.menuFullScreen.Name = "menuFullScreen";
            this.menuFullScreen.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.J)));
            this.menuFullScreen.Size = new System.Drawing.Size(204, 22);
            this.menuFullScreen.Text = "Full Screen";
            this.menuFullScreen.Click += new System.EventHandler(this.menuFullScreen_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(201, 6);
            // 
            // menuStatusBar
            // 
            this.menuStatusBar.Image = global::TextEditor.Properties.Resources.CheckIcon;
            this.menuStatusBar.Name = "menuStatusBar";
            this.menuStatusBar.Size = new System.Drawing.Size(204, 22);
            this.menuStatusBar.Text = "Status bar";
            this.menuStatusBar.Click += new System.EventHandler(this.menuStatusBar_Click);
            // 
            // menuToolBar
            // 
            this.menuToolBar.Image = global::TextEditor.Properties.Resources.CheckIcon;
            this.menuToolBar.Name = "menuToolBar";
            this.menuToolBar.Size = new System.Drawing.Size(204, 22);
            this.menuToolBar.Text = "Tool bar";
            this.menuToolBar.Click += new System.EventHandler(this.menuToolBar_Click);
            // 
            // menuFormatBar
            // 
            this.menuFormatBar.Image = ((System.Drawing.Image)(resources.GetObject("menuFormatBar.Image")));
            this.menuFormatBar.Name = "menuFormatBar";
            this.menuFormatBar.Size = new System.Drawing.Size(204, 22);
            this.menuFormatBar.Text = "Format Bar";
            this.menuFormatBar.Click += new System.EventHandler(this.menuFormatBar_Click);
            // 
            // formatToolStripMenuItem
            // 
            this.formatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAlign,
            this.toolStripSeparator12,
            this.menuFontStyle});
            this.formatToolStripMenuItem.Name = "formatToolStripMenuItem";
            this.formatToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.formatToolStripMenuItem.Text = "Format";
            // 
            // menuAlign
            // 
            this.menuAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLeftAlign,
            this.menuCenterAlign,
            this.menuRightAlign});
            this.menuAlign.Name = "menuAlign";
            this.menuAlign.Size = new System.Drawing.Size(134, 22);
            this.menuAlign.Text = "Alignment";
            // 
            // menuLeftAlign
            // 
            this.menuLeftAlign.Name = "menuLeftAlign";
            this.menuLeftAlign.Size = new System.Drawing.Size(118, 22);
            this.menuLeftAlign.Text = "Left";
            this.menuLeftAlign.Click += new System.EventHandler(this.menuLeftAlign_Click);
            // 
            // menuCenterAlign
            // 
            this.menuCenterAlign.Name = "menuCenterAlign";
            this.menuCenterAlign.Size = new System.Drawing.Size(118, 22);
            this.menuCenterAlign.Text = "Center";
            this.menuCenterAlign.Click += new System.EventHandler(this.menuCenterAlign_Click);
            // 
            // menuRightAlign
            // 
            this.menuRightAlign.Name = "menuRightAlign";
            this.menuRightAlign.Size = new System.Drawing.Size(118, 22);
            this.menuRightAlign.Text = "Right";
            this.menuRightAlign.Click += new System.EventHandler(this.menuRightAlign_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(131, 6);
            // 
            // menuFontStyle
            // 
            this.menuFontStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBold,
            this.menuItalic,
            this.menuUnderline,
            this.menuStrike});
            this.menuFontStyle.Name = "menuFontStyle";
            this.menuFontStyle.Size = new System.Drawing.Size(134, 22);
            this.menuFontStyle.Text = "Font Style";
            // 
            // menuBold
            // 
            this.menuBold.Name = "menuBold";
            this.menuBold.Size = new System.Drawing.Size(130, 22);
            this.menuBold.Text = "Bold";
            this.menuBold.Click += new System.EventHandler(this.menuBold_Click);
            // 
            // menuItalic
            // 
            this.menuItalic.Name = "menuItalic";
            this.menuItalic.Size = new System.Drawing.Size(130, 22);
            this.menuItalic.Text = "Italic";
            this.menuItalic.Click += new System.EventHandler(this.menuItalic_Click);
            // 
            // menuUnderline
            // 
            this.menuUnderline.Name = "menuUnderline";
            this.menuUnderline.Size = new System.Drawing.Size(130, 22);
            this.menuUnderline.Text = "Underline";
            this.menuUnderline.Click += new System.EventHandler(this.menuUnderline_Click);
            // 
            // menuStrike
            // 
            this.menuStrike.Name = "menuStrike";
            this.menuStrike.Size = new System.Drawing.Size(130, 22);
            this.menuStrike.Text = "Strikeout";
            this.menuStrike.Click += new System.EventHandler(this.butStrike_Click);
            // 
            // butCloseFullScreen
            // 
            this.butCloseFullScreen.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butCloseFullScreen.Name = "butCloseFullScreen";
            this.butCloseFullScreen.Size = new System.Drawing.Size(100, 20);
            this.butCloseFullScreen.Text = "Close Full Screen";
            this.butCloseFullScreen.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.butCloseFullScreen.Visible = false;
            this.butCloseFullScreen.Click += new System.EventHandler(this.butCloseFullScreen_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butAddTab,
            this.butRemoveTab,
            this.toolStripSeparator1,
            this.butNew,
            this.butOpen,
            this.butSave,
            this.butPrint,
            this.toolStripSeparator13,
            this.butCut,
            this.butCopy,
            this.butPaste,
            this.toolStripSeparator14,
            this.butUndo,
            this.butRedo,
            this.toolStripSeparator16});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(6, 0, 1, 0);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStrip.Size = new System.Drawing.Size(642, 25);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "toolStrip1";
            // 
            // butAddTab
            // 
            this.butAddTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butAddTab.Image = ((System.Drawing.Image)(resources.GetObject("butAddTab.Image")));
            this.butAddTab.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butAddTab.Name = "butAddTab";
            this.butAddTab.Size = new System.Drawing.Size(23, 22);
            this.butAddTab.Text = "Add Tab";
            this.butAddTab.Click += new System.EventHandler(this.menuNewTab_Click);
            // 
            // butRemoveTab
            // 
            this.butRemoveTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butRemoveTab.Image = ((System.Drawing.Image)(resources.GetObject("butRemoveTab.Image")));
            this.butRemoveTab.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butRemoveTab.Name = "butRemoveTab";
            this.butRemoveTab.Size = new System.Drawing.Size(23, 22);
            this.butRemoveTab.Text = "Close Tab";
            this.butRemoveTab.Click += new System.EventHandler(this.menuCloseTab_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // butNew
            // 
            this.butNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butNew.Image = ((System.Drawing.Image)(resources.GetObject("butNew.Image")));
            this.butNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNew.Name = "butNew";
            this.butNew.Size = new System.Drawing.Size(23, 22);
            this.butNew.Text = "New";
            this.butNew.Click += new System.EventHandler(this.menuNew_Click);
            // 
            // butOpen
            // 
            this.butOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butOpen.Image = ((System.Drawing.Image)(resources.GetObject("butOpen.Image")));
            this.butOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new System.Drawing.Size(23, 22);
            this.butOpen.Text = "Open";
            this.butOpen.ToolTipText = "Open";
            this.butOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // butSave
            // 
            this.butSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butSave.Image = ((System.Drawing.Image)(resources.GetObject("butSave.Image")));
            this.butSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(23, 22);
            this.butSave.Text = "Save";
            this.butSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // butPrint
            // 
            this.butPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butPrint.Image = ((System.Drawing.Image)(resources.GetObject("butPrint.Image")));
            this.butPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butPrint.Name = "butPrint";
            this.butPrint.Size = new System.Drawing.Size(23, 22);
            this.butPrint.Text = "Print";
            this.butPrint.Click += new System.EventHandler(this.menuPrint_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // butCut
            // 
            this.butCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butCut.Image = ((System.Drawing.Image)(resources.GetObject("butCut.Image")));
            this.butCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butCut.Name = "butCut";
            this.butCut.Size = new System.Drawing.Size(23, 22);
            this.butCut.Text = "Cut";
            this.butCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // butCopy
            // 
            this.butCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butCopy.Image = ((System.Drawing.Image)(resources.GetObject("butCopy.Image")));
            this.butCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butCopy.Name = "butCopy";
            this.butCopy.Size = new System.Drawing.Size(23, 22);
            this.butCopy.Text = "Copy";
            this.butCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // butPaste
            // 
            this.butPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butPaste.Image = ((System.Drawing.Image)(resources.GetObject("butPaste.Image")));
            this.butPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butPaste.Name = "butPaste";
            this.butPaste.Size = new System.Drawing.Size(23, 22);
            this.butPaste.Text = "Paste";
            this.butPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 25);
            // 
            // butUndo
            // 
            this.butUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butUndo.Image = ((System.Drawing.Image)(resources.GetObject("butUndo.Image")));
            this.butUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butUndo.Name = "butUndo";
            this.butUndo.Size = new System.Drawing.Size(23, 22);
            this.butUndo.Text = "Undo";
            this.butUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // butRedo
            // 
            this.butRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butRedo.Image = ((System.Drawing.Image)(resources.GetObject("butRedo.Image")));
            this.butRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butRedo.Name = "butRedo";
            this.butRedo.Size = new System.Drawing.Size(23, 22);
            this.butRedo.Text = "Redo";
            this.butRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
            // 
            // contextMenuTabs
            // 
            this.contextMenuTabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextSave,
            this.contextClose,
            this.contextCloseAll,
            this.contextCloseAllBut,
            this.toolStripSeparator8,
            this.contextNewTab});
            this.contextMenuTabs.Name = "contextMenuStrip";
            this.contextMenuTabs.Size = new System.Drawing.Size(167, 120);
            // 
            // ContextSave
            // 
            this.ContextSave.Image = ((System.Drawing.Image)(resources.GetObject("ContextSave.Image")));
            this.ContextSave.Name = "ContextSave";
            this.ContextSave.Size = new System.Drawing.Size(166, 22);
            this.ContextSave.Text = "Save";
            this.ContextSave.Click += new System.EventHandler(this.ContextSave_Click);
            // 
            // contextClose
            // 
            this.contextClose.Image = ((System.Drawing.Image)(resources.GetObject("contextClose.Image")));
            this.contextClose.Name = "contextClose";
            this.contextClose.Size = new System.Drawing.Size(166, 22);
            this.contextClose.Text = "Close";
            this.contextClose.Click += new System.EventHandler(this.contextClose_Click);
            // 
            // contextCloseAll
            // 
            this.contextCloseAll.Name = "contextCloseAll";
            this.contextCloseAll.Size = new System.Drawing.Size(166, 22);
            this.contextCloseAll.Text = "Close All";
            this.contextCloseAll.Click += new System.EventHandler(this.menuCloseAllTab_Click);
            // 
            // contextCloseAllBut
            // 
            this.contextCloseAllBut.Name = "contextCloseAllBut";
            this.contextCloseAllBut.Size = new System.Drawing.Size(166, 22);
            this.contextCloseAllBut.Text = "Close All But This";
            this.contextCloseAllBut.Click += new System.EventHandler(this.contextCloseAllBut_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(163, 6);
            // 
            // contextNewTab
            // 
            this.contextNewTab.Image = ((System.Drawing.Image)(resources.GetObject("contextNewTab.Image")));
            this.contextNewTab.Name = "contextNewTab";
            this.contextNewTab.Size = new System.Drawing.Size(166, 22);
            this.contextNewTab.Text = "New Tab";
            this.contextNewTab.Click += new System.EventHandler(this.menuNewTab_Click);
            // 
            // contextMenuBox
            // 
            this.contextMenuBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextCut,
            this.contextCopy,
            this.contextPaste,
            this.contextDelete,
            this.toolStripSeparator9,
            this.contextSelectAll});
            this.contextMenuBox.Name = "contextMenuBox";
            this.contextMenuBox.Size = new System.Drawing.Size(129, 120);
            this.contextMenuBox.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuBox_Opening);
            // 
            // contextCut
            // 
            this.contextCut.Name = "contextCut";
            this.contextCut.Size = new System.Drawing.Size(128, 22);
            this.contextCut.Text = "Cut";
            this.contextCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // contextCopy
            // 
            this.contextCopy.Name = "contextCopy";
            this.contextCopy.Size = new System.Drawing.Size(128, 22);
            this.contextCopy.Text = "Copy";
            this.contextCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // contextPaste
            // 
            this.contextPaste.Name = "contextPaste";
            this.contextPaste.Size = new System.Drawing.Size(128, 22);
            this.contextPaste.Text = "Paste";
            this.contextPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // contextDelete
            // 
            this.contextDelete.Name = "contextDelete";
            this.contextDelete.Size = new System.Drawing.Size(128, 22);
            this.contextDelete.Text = "Delete";
            this.contextDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(125, 6);
            // 
            // contextSelectAll
            // 
            this.contextSelectAll.Name = "contextSelectAll";
            this.contextSelectAll.Size = new System.Drawing.Size(128, 22);
            this.contextSelectAll.Text = "Select All";
            this.contextSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            this.printDialog.UseEXDialog = true;
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.Visible = false;
            // 
            // pageSetupDialog
            // 
            this.pageSetupDialog.Document = this.printDocument;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tabControl.ItemSize = new System.Drawing.Size(80, 19);
            this.tabControl.Location = new System.Drawing.Point(0, 74);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.TabStop = false;
            this.tabControl.Size = new System.Drawing.Size(642, 320);
            this.tabControl.TabIndex = 2;
            this.tabControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseDown);
            this.tabControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseUp);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // formatStrip
            // 
            this.formatStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.formatStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butBold,
            this.butItalic,
            this.butUnderline,
            this.butStrike,
            this.toolStripSeparator15,
            this.butLeftAlign,
            this.butCentered,
            this.butRightAlign,
            this.toolStripSeparator17,
            this.comboFonts});
            this.formatStrip.Location = new System.Drawing.Point(0, 49);
            this.formatStrip.Name = "formatStrip";
            this.formatStrip.Padding = new System.Windows.Forms.Padding(6, 0, 1, 0);
            this.formatStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.formatStrip.Size = new System.Drawing.Size(642, 25);
            this.formatStrip.TabIndex = 4;
            this.formatStrip.Text = "toolStrip1";
            // 
            // butBold
            // 
            this.butBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butBold.Image = ((System.Drawing.Image)(resources.GetObject("butBold.Image")));
            this.butBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butBold.Name = "butBold";
            this.butBold.Size = new System.Drawing.Size(23, 22);
            this.butBold.Text = "Bold";
            this.butBold.Click += new System.EventHandler(this.menuBold_Click);
            // 
            // butItalic
            // 
            this.butItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butItalic.Image = ((System.Drawing.Image)(resources.GetObject("butItalic.Image")));
            this.butItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butItalic.Name = "butItalic";
            this.butItalic.Size = new System.Drawing.Size(23, 22);
            this.butItalic.Text = "Italic";
            this.butItalic.Click += new System.EventHandler(this.menuItalic_Click);
            // 
            // butUnderline
            // 
            this.butUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butUnderline.Image = ((System.Drawing.Image)(resources.GetObject("butUnderline.Image")));
            this.butUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butUnderline.Name = "butUnderline";
            this.butUnderline.Size = new System.Drawing.Size(23, 22);
            this.butUnderline.Text = "Underline";
            this.butUnderline.Click += new System.EventHandler(this.menuUnderline_Click);
            // 
            // butStrike
            // 
            this.butStrike.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butStrike.Image = ((System.Drawing.Image)(resources.GetObject("butStrike.Image")));
            this.butStrike.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butStrike.Name = "butStrike";
            this.butStrike.Size = new System.Drawing.Size(23, 22);
            this.butStrike.Text = "Strikeout";
            this.butStrike.Click += new System.EventHandler(this.butStrike_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 25);
            // 
            // butLeftAlign
            // 
            this.butLeftAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butLeftAlign.Image = ((System.Drawing.Image)(resources.GetObject("butLeftAlign.Image")));
            this.butLeftAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butLeftAlign.Name = "butLeftAlign";
            this.butLeftAlign.Size = new System.Drawing.Size(23, 22);
            this.butLeftAlign.Text = "Left Align";
            this.butLeftAlign.Click += new System.EventHandler(this.menuLeftAlign_Click);
            // 
            // butCentered
            // 
            this.butCentered.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butCentered.Image = ((System.Drawing.Image)(resources.GetObject("butCentered.Image")));
            this.butCentered.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butCentered.Name = "butCentered";
            this.butCentered.Size = new System.Drawing.Size(23, 22);
            this.butCentered.Text = "Centered";
            this.butCentered.Click += new System.EventHandler(this.menuCenterAlign_Click);
            // 
            // butRightAlign
            // 
            this.butRightAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butRightAlign.Image = ((System.Drawing.Image)(resources.GetObject("butRightAlign.Image")));
            this.butRightAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butRightAlign.Name = "butRightAlign";
            this.butRightAlign.Size = new System.Drawing.Size(23, 22);
            this.butRightAlign.Text = "Right Align";
            this.butRightAlign.Click += new System.EventHandler(this.menuRightAlign_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(6, 25);
            // 
            // comboFonts
            // 
            this.comboFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFonts.Name = "comboFonts";
            this.comboFonts.Size = new System.Drawing.Size(155, 25);
            this.comboFonts.SelectedIndexChanged += new System.EventHandler(this.comboFonts_SelectedIndexChanged);
            this.comboFonts.Leave += new System.EventHandler(this.comboFonts_Leave);
            this.comboFonts.DropDownClosed += new System.EventHandler(this.comboFonts_DropDownClosed);
            this.comboFonts.Click += new System.EventHandler(this.comboFonts_Click);
            // Under Mono a click on the font box is raised on the ComboBox that it hosts, never
            // on the ToolStripComboBox itself.
            this.comboFonts.ComboBox.Click += new System.EventHandler(this.comboFonts_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 416);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.formatStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Valvivo NotePad";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.contextMenuTabs.ResumeLayout(false);
            this.contextMenuBox.ResumeLayout(false);
            this.formatStrip.ResumeLayout(false);
            this.formatStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Controls created in InitializeComponent; the handlers below reach them through these
        /// fields.
        /// </summary>
        private StatusStrip statusStrip;
        private MenuStrip menuStrip;
        private ToolStrip toolStrip;
        private ToolStripMenuItem menuFile;
        private ContextMenuStrip contextMenuTabs;
        private ToolStripButton butAddTab;
        private ToolStripButton butRemoveTab;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton butNew;
        private ToolStripButton butOpen;
        private ToolStripMenuItem menuTabs;
        private ToolStripMenuItem menuNewTab;
        private ToolStripMenuItem menuCloseTab;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuCloseAllTab;
        private ToolStripMenuItem menuEdit;
        private ToolStripMenuItem menuNew;
        private ToolStripMenuItem menuOpen;
        private ToolStripMenuItem menuSave;
        private ToolStripMenuItem menuSaveAs;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuPrint;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem menuExit;
        private ToolStripMenuItem menuUndo;
        private ToolStripMenuItem menuRedo;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem menuCut;
        private ToolStripMenuItem menuCopy;
        private ToolStripMenuItem menuPaste;
        private ToolStripMenuItem menuDelete;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem menuSelectAll;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem ContextSave;
        private ToolStripMenuItem contextClose;
        private ToolStripMenuItem contextCloseAllBut;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem contextNewTab;
        private ToolStripMenuItem contextCloseAll;
        private ContextMenuStrip contextMenuBox;
        private ToolStripMenuItem contextCut;
        private ToolStripMenuItem contextCopy;
        private ToolStripMenuItem contextPaste;
        private ToolStripMenuItem contextDelete;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem contextSelectAll;
        private ToolStripMenuItem menuFind;
        private ToolStripMenuItem menuReplace;
        private ToolStripMenuItem menuView;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem formatToolStripMenuItem;
        private ToolStripMenuItem butCloseFullScreen;
        private ToolStripMenuItem menuFullScreen;
        private ToolStripMenuItem menuAlign;
        private ToolStripMenuItem menuCenterAlign;
        private ToolStripMenuItem menuLeftAlign;
        private ToolStripMenuItem menuRightAlign;
        private ToolStripMenuItem menuPageSetup;
        private ToolStripMenuItem menuPrintPreview;
        private PrintDialog printDialog;
        private PrintDocument printDocument;
        private PrintPreviewDialog printPreviewDialog;
        private PageSetupDialog pageSetupDialog;
        private ToolTip toolTip;
        /// <summary>
        /// Holds one page per open document; pages are added only by NewTab, so every page carries
        /// the editor, search and replace controls in that order.
        /// </summary>
        private TabControl tabControl;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem menuStatusBar;
        private ToolStripMenuItem menuToolBar;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton butSave;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton butPaste;
        private ToolStripButton butCopy;
        private ToolStripButton butCut;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem menuZoom;
        private ToolStripMenuItem menuZoomPlus;
        private ToolStripMenuItem menuZoomMinus;
        private ToolStripMenuItem menuNoZoom;
        private ToolStripMenuItem menuFontStyle;
        private ToolStripMenuItem menuBold;
        private ToolStripMenuItem menuItalic;
        private ToolStripMenuItem menuUnderline;
        private ToolStripButton butPrint;
        private ToolStripButton butUndo;
        private ToolStripButton butRedo;
        /// <summary>
        /// Bar with the style, alignment and font controls; menuFormatBar_Click shows and hides it.
        /// </summary>
        private ToolStrip formatStrip;
        private ToolStripMenuItem menuFormatBar;
        private ToolStripButton butBold;
        private ToolStripButton butItalic;
        private ToolStripButton butUnderline;
        private ToolStripButton butStrike;
        private ToolStripMenuItem menuStrike;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton butLeftAlign;
        private ToolStripButton butCentered;
        private ToolStripButton butRightAlign;
        private ToolStripSeparator toolStripSeparator17;
        /// <summary>
        /// Filled with installed family names by LoadFonts; CheckFont selects the entry whose text
        /// equals the family name of the selection.
        /// </summary>
        private ToolStripComboBox comboFonts;

        /// <summary>
        /// Builds the controls first, because the tabs and Check methods that follow use them. Each
        /// command-line argument is opened as a file in its own tab; with no arguments one empty
        /// tab is made, so the Check calls always find an editor. Reading Handle for the clipboard
        /// chain creates the window handle if it does not exist yet.
        /// </summary>
        public Form1(string[] args)
        {
            InitializeComponent();
            //Ouvre tous les fichiers de l'application si elle a été ouverte en passant par un clic droit->ouvrir avec
            if (args.Length > 0)
            {
                // OpenFileWithUrl calls NewTab before reading, so a path that cannot be read still
                // leaves an empty tab behind, next to the error message.
                foreach (string s in args)
                {
                    OpenFileWithUrl(s);
                }
            }
            else
            {
                // An empty tab is made here so the editor read by the Check calls below belongs to
                // a real page.
                NewTab();
            }
            CheckEditButtons();
            CheckClipboard();
            CheckUndoRedo();
            // The font list is filled before CheckFont, which selects the selection's family by
            // its name in that list.
            LoadFonts();
            CheckFont();
            // Joining the chain last means WndProc only starts calling CheckClipboard once every
            // control it touches exists.
            nextClipboardViewer = (IntPtr)SetClipboardViewer((int)this.Handle);
        }
        private void newTabToolStripMenuItem_Click(object sender, EventArgs e) {
            NewTab();
        }
        /// <summary>
        /// Adds the Name of every installed font family to the font box once, in the order the
        /// collection returns them; CheckFont and SetFont rely on these names matching
        /// FontFamily.Name.
        /// </summary>
        private void LoadFonts()
        {
            System.Drawing.Text.InstalledFontCollection ifc = new System.Drawing.Text.InstalledFontCollection();
            foreach (FontFamily ff in ifc.Families)
            {
                comboFonts.Items.Add(ff.Name);
            }
        }
        /// <summary>
        /// Builds a page for one document, adds it as the last tab and selects it. The title starts
        /// as "New Document" and ToolTipText stays empty, so the first save goes through SaveAs.
        /// The editor, search pane and replace pane must be added in that order, because the Get
        /// helpers read Controls[0], [1] and [2]; reordering these Add calls breaks every lookup.
        /// </summary>
        private void NewTab()
        {
            TabPage tp = new TabPage("New Document");
            // The editor fills the page; the two panes dock at the bottom and stay hidden until
            // Find or Replace shows one of them.
            RichTextBoxPrintCtrl rtb = new RichTextBoxPrintCtrl();
            rtb.Dock = DockStyle.Fill;
            // All editors share one context menu; contextMenuBox_Opening refreshes it for the
            // selected tab before it opens.
            rtb.ContextMenuStrip = contextMenuBox;
            // Link-looking text stays plain text instead of turning into clickable links.
            rtb.DetectUrls = false;
            // Each pane is given this page's editor to work on.
            UserSearch us = new UserSearch(rtb);
            us.Dock = DockStyle.Bottom;
            us.Visible = false;
            UserReplace ur = new UserReplace(rtb);
            ur.Dock = DockStyle.Bottom;
            ur.Visible = false;
            // These handlers ignore the sender and act on the selected tab, which is the tab whose
            // editor raises the events while the user works in it.
            rtb.TextChanged += new EventHandler(Textbox_TextChanged);
            rtb.SelectionChanged += new EventHandler(Textbox_SelectionChanged);
            tp.Controls.Add(rtb);
            tp.Controls.Add(us);
            tp.Controls.Add(ur);
            tabControl.TabPages.Add(tp);
            // Under Mono a RichTextBox drops the formatting of RTF loaded before its window handle
            // exists. Reading rtb.Handle creates it now, before anything is loaded into the editor.
            IntPtr rtbHandle = rtb.Handle;
            // Selecting the new page makes GetRichTextBox return its editor from here on, which
            // the load code in OpenFile and OpenFileWithUrl relies on right after calling NewTab.
            tabControl.SelectedIndex = tabControl.TabCount - 1;
            rtb.Focus();
            // Cut, Copy, Paste, Save, Print and Close Tab are refreshed now that at least one page
            // exists.
            CheckEditButtons();
        }
        /// <summary>
        /// Runs on every text change of the selected editor, and SetFont and SetStyle call it
        /// directly after changing formatting. It resets the search and replace panes of the
        /// selected tab, marks the tab unsaved and refreshes Undo and Redo. Loading a file also
        /// raises it, but the loaders set the title to the file name afterwards, which removes the
        /// mark again.
        /// </summary>
        private void Textbox_TextChanged(object sender, EventArgs e) {
            GetUserSearch().Reset();
            GetUserReplace().Reset();
            // The mark is added once: "a.txt" becomes "a.txt*", and later edits leave "a.txt*" as
            // it is. Every close and exit prompt tests for this trailing star.
            if (!(tabControl.SelectedTab.Text.EndsWith("*")))
            {
                tabControl.SelectedTab.Text = tabControl.SelectedTab.Text + "*";
            }
            // Each edit can change what undo and redo can do, so both toolbar buttons follow it.
            CheckUndoRedo();
        }
        /// <summary>
        /// Sets only the toolbar Undo and Redo buttons from the selected editor; the matching Edit
        /// menu items are set by CheckMenuEdit when that menu opens.
        /// </summary>
        private void CheckUndoRedo()
        {
            RichTextBoxPrintCtrl rtb = GetRichTextBox();
            if (rtb.CanUndo)
            {
                butUndo.Enabled = true;
            }
            else
            {
                butUndo.Enabled = false;
            }
            if (rtb.CanRedo)
            {
                butRedo.Enabled = true;
            }
            else
            {
                butRedo.Enabled = false;
            }
        }

        /// <summary>
        /// Runs whenever the caret or selection moves in the selected editor and brings the whole
        /// toolbar in line with it.
        /// </summary>
        private void Textbox_SelectionChanged(object sender, EventArgs e) {
            // Mono's SelectionFont reads the length last set by code, which a caret moved by the user
            // keeps; on the empty last line it then throws. Setting the length again clears it.
            if (GetRichTextBox().SelectionLength == 0) {
                GetRichTextBox().SelectionLength = 0;
            }
            // Cut and Copy first, then the style buttons, the font box and the alignment marks,
            // all read from the new selection.
            CheckEditButtons();
            CheckFontStyle();
            CheckFont();
            CheckAlign();
        }
        /// <summary>
        /// Puts the family of the selection in the font box. SelectionFont is null when the
        /// selection spans different fonts, and then the box is cleared, which
        /// comboFonts_DropDownClosed reads as "no family chosen".
        /// </summary>
        private void CheckFont() {
            if (GetRichTextBox().SelectionFont != null) {
                comboFonts.SelectedItem = GetRichTextBox().SelectionFont.FontFamily.Name;
            }
            else {
                comboFonts.SelectedItem = null;
            }
        }
        /// <summary>
        /// Clears all three alignment marks, then sets the one matching the selection's paragraph
        /// alignment on both the toolbar button and the menu item; HorizontalAlignment has only
        /// Left, Right and Center, so one of the three branches always matches.
        /// </summary>
        private void CheckAlign() {
            HorizontalAlignment ha = GetRichTextBox().SelectionAlignment;
            ResetAlignButtons();
            if (ha == HorizontalAlignment.Center)
            {
                butCentered.Checked = true;
                menuCenterAlign.Image = Properties.Resources.CheckIcon;
            }
            else if (ha == HorizontalAlignment.Left)
            {
                butLeftAlign.Checked = true;
                menuLeftAlign.Image = Properties.Resources.CheckIcon;
            }
            else if (ha == HorizontalAlignment.Right)
            {
                butRightAlign.Checked = true;
                menuRightAlign.Image = Properties.Resources.CheckIcon;
            }
        }
        /// <summary>
        /// Sets the four style buttons from the selection's font. When SelectionFont is null, as
        /// for a selection of mixed fonts, the buttons keep their previous states.
        /// </summary>
        private void CheckFontStyle() {
            if (GetRichTextBox().SelectionFont != null)
            {
                butBold.Checked = GetRichTextBox().SelectionFont.Bold;
                butItalic.Checked = GetRichTextBox().SelectionFont.Italic;
                butUnderline.Checked = GetRichTextBox().SelectionFont.Underline;
                butStrike.Checked = GetRichTextBox().SelectionFont.Strikeout;
            }
            // The menu items take their check icon from the buttons, not from the font, so menu
            // and toolbar always agree even when the font could not be read.
            if (butBold.Checked)
            {
                menuBold.Image = Properties.Resources.CheckIcon;
            }
            else
            {
                menuBold.Image = null;
            }
            if (butItalic.Checked)
            {
                menuItalic.Image = Properties.Resources.CheckIcon;
            }
            else
            {
                menuItalic.Image = null;
            }
            if (butUnderline.Checked)
            {
                menuUnderline.Image = Properties.Resources.CheckIcon;
            }
            else
            {
                menuUnderline.Image = null;
            }
            if (butStrike.Checked)
            {
                menuStrike.Image = Properties.Resources.CheckIcon;
            }
            else
            {
                menuStrike.Image = null;
            }
        }
        /// <summary>
        /// Enables Cut and Copy only when the selected editor has selected text. With no tab open,
        /// GetRichTextBox returns a detached editor with nothing selected, so both buttons go off.
        /// </summary>
        private void CheckEditButtons()
        {
            if (GetRichTextBox().SelectedText == "")
            {
                butCut.Enabled = false;
                butCopy.Enabled = false;
            }
            else
            {
                butCopy.Enabled = true;
                butCut.Enabled = true;
            }

            // TabCount below 1 means every tab is closed; then Paste, Save, Print and Close Tab go
            // off too.
            if (tabControl.TabCount < 1)
            {
                butRemoveTab.Enabled = false;
                butPaste.Enabled = false;
                butSave.Enabled = false;
                butPrint.Enabled = false;
            }
            else
            {
                // With a tab open, Paste follows the clipboard's content instead of being turned
                // on unconditionally.
                CheckClipboard();
                butSave.Enabled = true;
                butRemoveTab.Enabled = true;
                butPrint.Enabled = true;
            }
        }
        /// <summary>
        /// On a right-click, asks the native tab control which tab lies under the pointer. e.X and
        /// e.Y are already relative to the tab control, as the hit test needs. On a hit, that page
        /// becomes hotTab and the tab context menu is attached so this click opens it; on a miss
        /// (-1) nothing is attached and no menu opens.
        /// </summary>
        private void tabControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TCHITTESTINFO tchi = new TCHITTESTINFO(e.X, e.Y);
                int index = SendMessage(tabControl.Handle, TCM_HITTEST, IntPtr.Zero, ref tchi);
                if (index >= 0)
                {
                    hotTab = tabControl.TabPages[index];
                    hotTab.ContextMenuStrip = contextMenuTabs;
                    tabControl.ContextMenuStrip = hotTab.ContextMenuStrip;
                }
            }
        }
        private void tabControl_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu has opened by now, so it is detached again and a right-click beside the
            // tabs opens none.
            tabControl.ContextMenuStrip = null;
        }
        /// <summary>
        /// Returns the editor at Controls[0] of the selected page. With no page selected it returns
        /// a new editor that belongs to no page, so callers can read CanUndo, SelectedText and the
        /// like without a null check, but any change made to it shows nowhere.
        /// </summary>
        private RichTextBoxPrintCtrl GetRichTextBox()
        {
            TabPage tp = tabControl.SelectedTab;
            RichTextBoxPrintCtrl rtb = new RichTextBoxPrintCtrl();

            if (tp != null)
            {
                rtb = (tp.Controls[0] as RichTextBoxPrintCtrl);
            }
            return rtb;
        }
        /// <summary>
        /// Same lookup for a given page, used where that page may not be the selected one, as in
        /// the close and save paths for hotTab or for each page in turn.
        /// </summary>
        private RichTextBoxPrintCtrl GetRichTextBox(TabPage tp)
        {
            RichTextBoxPrintCtrl rtb = new RichTextBoxPrintCtrl();

            if (tp != null)
            {
                rtb = (tp.Controls[0] as RichTextBoxPrintCtrl);
            }
            return rtb;
        }
        /// <summary>
        /// Returns the search pane at Controls[1] of the selected page, or a new pane built without
        /// an editor when no page is selected.
        /// </summary>
        private UserSearch GetUserSearch()
        {
            TabPage tp = tabControl.SelectedTab;
            UserSearch us = new UserSearch();

            if (tp != null)
            {
                us = (tp.Controls[1] as UserSearch);
            }
            return us;
        }
        /// <summary>
        /// Returns the replace pane at Controls[2] of the selected page, or a new pane built
        /// without an editor when no page is selected.
        /// </summary>
        private UserReplace GetUserReplace()
        {
            TabPage tp = tabControl.SelectedTab;
            UserReplace ur = new UserReplace();

            if (tp != null)
            {
                ur = (tp.Controls[2] as UserReplace);
            }
            return ur;
        }
        private void menuNewTab_Click(object sender, EventArgs e)
        {
            NewTab();
        }

        /// <summary>
        /// Close raises FormClosing, which asks about each unsaved tab before the window goes away.
        /// </summary>
        private void menuExit_Click(object sender, EventArgs e) {
            can_work = false;
            this.Close();
        }

        /// <summary>
        /// After an undo the caret may sit in text whose formatting just changed back, so the style
        /// buttons and menu marks are read again.
        /// </summary>
        private void menuUndo_Click(object sender, EventArgs e)
        {
            if (GetRichTextBox().CanUndo)
            {
                GetRichTextBox().Undo();
                CheckFontStyle();
            }
        }

        /// <summary>
        /// Same as undo: the restored formatting at the caret is shown on the style buttons.
        /// </summary>
        private void menuRedo_Click(object sender, EventArgs e)
        {
            if (GetRichTextBox().CanRedo)
            {
                GetRichTextBox().Redo();
                CheckFontStyle();
            }
        }

        /// <summary>
        /// Does nothing without a selection, so the Ctrl+X shortcut, the toolbar button and the
        /// context item all act alike on an empty selection.
        /// </summary>
        private void menuCut_Click(object sender, EventArgs e)
        {
            if (GetRichTextBox().SelectedText != "")
            {
                GetRichTextBox().Cut();
            }
        }

        private void menuCopy_Click(object sender, EventArgs e)
        {
            if (GetRichTextBox().SelectedText != "")
            {
                GetRichTextBox().Copy();
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds plain text; a clipboard with other content only
        /// leaves the editor unchanged.
        /// </summary>
        private void menuPaste_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText(TextDataFormat.Text))
            {
                GetRichTextBox().Paste();
            }
        }

        /// <summary>
        /// Replacing the selection with an empty string deletes it as one editing step; with
        /// nothing selected the command does nothing.
        /// </summary>
        private void menuDelete_Click(object sender, EventArgs e) {
            if (GetRichTextBox().SelectedText != "")
            {
                GetRichTextBox().SelectedText = "";
            }
        }

        /// <summary>
        /// Guarded by the tab count so the command does nothing while every tab is closed.
        /// </summary>
        private void menuSelectAll_Click(object sender, EventArgs e)
        {
            if (tabControl.TabPages.Count != 0)
            {
                // Under Mono, SelectAll selects nothing when the text ends in a line break and the
                // caret is at its end, as after opening an .rtf file; from the start it selects it all.
                GetRichTextBox().Select(0, 0);
                GetRichTextBox().SelectAll();
            }
        }

        /// <summary>
        /// Closes the selected tab. An unsaved tab asks first: Yes runs CheckSave and then removes
        /// the page, No removes it without saving, and Cancel or closing the box matches neither
        /// branch, so the tab stays open.
        /// </summary>
        private void menuCloseTab_Click(object sender, EventArgs e) {
            if (tabControl.SelectedTab != null)
            {
                if (tabControl.SelectedTab.Text.EndsWith("*"))
                {
                    DialogResult dr = MessageBox.Show("This document isn't saved, do you want to save it?", "Valvivo NotePad", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    if (dr == DialogResult.Yes)
                    {
                        CheckSave(GetRichTextBox(), tabControl.SelectedTab);
                        tabControl.TabPages.Remove(tabControl.SelectedTab);
                    }
                    else if (dr == DialogResult.No)
                    {
                        tabControl.TabPages.Remove(tabControl.SelectedTab);
                    }
                }
                else
                {
                    tabControl.TabPages.Remove(tabControl.SelectedTab);
                }
            }
        }

        /// <summary>
        /// Closes every tab in turn, asking for each unsaved one with only Yes and No, so this path
        /// cannot be cancelled part way. Does nothing when no tab is selected.
        /// </summary>
        private void menuCloseAllTab_Click(object sender, EventArgs e) {
            if (tabControl.SelectedTab != null)
            {
                // The pages are copied into a new list first because the loop removes pages from
                // the very collection it would otherwise be walking.
                foreach (TabPage tp in new System.Collections.ArrayList(tabControl.TabPages))
                {
                    if (tp.Text.EndsWith("*"))
                    {
                        // Selecting the page before the prompt shows the user which document the
                        // question is about.
                        tabControl.SelectedTab = tp;
                        DialogResult dr = MessageBox.Show("This document isn't saved, do you want to save it?", "Valvivo NotePad", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (dr == DialogResult.Yes)
                        {
                            // The editor is taken from tp itself, so the right document is saved
                            // whichever page is selected.
                            CheckSave(GetRichTextBox(tp), tp);
                            tabControl.TabPages.Remove(tp);
                        }
                        else if (dr == DialogResult.No)
                        {
                            tabControl.TabPages.Remove(tp);
                        }
                    }
                    else
                    {
                        tabControl.TabPages.Remove(tp);
                    }
                }
            }
        }
        /// <summary>
        /// Asks about each unsaved tab with Yes and No only; Yes saves through CheckSave, No keeps
        /// nothing. The loop removes no pages, so it can walk TabPages directly, and it never sets
        /// e.Cancel.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
            foreach (TabPage tp in tabControl.TabPages)
            {
                if (tp.Text.EndsWith("*"))
                {
                    tabControl.SelectedTab = tp;
                    DialogResult dr = MessageBox.Show("This document isn't saved, do you want to save it?", "Valvivo NotePad", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (dr == DialogResult.Yes)
                    {

                        CheckSave(GetRichTextBox(tp), tp);
                    }
                }
            }
            can_work = false;
            // The form always closes from here, so it leaves the clipboard viewer chain that it
            // joined at start, linking the viewer before it to the next one.
            ChangeClipboardChain(this.Handle, nextClipboardViewer);
        }

        /// <summary>
        /// Enables the toolbar Paste button when the selected editor can paste plain text. It runs
        /// from WndProc on every clipboard change, from CheckEditButtons and from the constructor.
        /// With no tab selected the button is left as it is; CheckEditButtons turns it off in that
        /// case.
        /// </summary>
        public void CheckClipboard()
        {
            DataFormats.Format myFormat = DataFormats.GetFormat(DataFormats.Text);
            RichTextBoxPrintCtrl rtb = GetRichTextBox();

            if (tabControl.SelectedTab != null)
            {
                if (rtb.CanPaste(myFormat))
                {
                    butPaste.Enabled = true;
                }
                else
                {
                    butPaste.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Sets the Edit menu and the editor context menu items from the selected editor just
        /// before one of them opens. Paste needs both pasteable text and a selected tab, because
        /// with no tab CanPaste is asked of the detached editor from GetRichTextBox. The Undo and
        /// Redo labels end with the action names in brackets, built anew each time.
        /// </summary>
        private void CheckMenuEdit()
        {
            DataFormats.Format myFormat = DataFormats.GetFormat(DataFormats.Text);
            RichTextBoxPrintCtrl rtb = GetRichTextBox();
            if (rtb.CanPaste(myFormat) && tabControl.SelectedTab != null)
            {
                menuPaste.Enabled = true;
                contextPaste.Enabled = true;
            }
            else
            {
                menuPaste.Enabled = false;
                contextPaste.Enabled = false;
            }
            if (rtb.SelectedText != "")
            {
                menuCopy.Enabled = true;
                menuCut.Enabled = true;
                menuDelete.Enabled = true;
                contextCopy.Enabled = true;
                contextCut.Enabled = true;
                contextDelete.Enabled = true;
            }
            else
            {
                menuCopy.Enabled = false;
                menuCut.Enabled = false;
                menuDelete.Enabled = false;
                contextCopy.Enabled = false;
                contextCut.Enabled = false;
                contextDelete.Enabled = false;
            }
            if (rtb.CanUndo)
            {
                menuUndo.Enabled = true;
            }
            else
            {
                menuUndo.Enabled = false;
            }
            if (rtb.CanRedo)
            {
                menuRedo.Enabled = true;
            }
            else
            {
                menuRedo.Enabled = false;
            }
            // Select All depends only on whether any tab exists, not on the text.
            if (tabControl.TabPages.Count != 0)
            {
                menuSelectAll.Enabled = true;
                contextSelectAll.Enabled = true;
            }
            else
            {
                menuSelectAll.Enabled = false;
                contextSelectAll.Enabled = false;
            }
            menuUndo.Text = "Undo (" + GetRichTextBox().UndoActionName + ")";
            menuRedo.Text = "Redo (" + GetRichTextBox().RedoActionName + ")";
        }
        /// <summary>
        /// Close Tab and Close All Tabs are enabled only while at least one tab exists.
        /// </summary>
        private void CheckMenuTabs()
        {
            if (tabControl.TabPages.Count > 0)
            {
                menuCloseAllTab.Enabled = true;
                menuCloseTab.Enabled = true;
            }
            else
            {
                menuCloseAllTab.Enabled = false;
                menuCloseTab.Enabled = false;
            }
        }
        /// <summary>
        /// Save, Save As and the three print items all need an open tab, so they share one test on
        /// the tab count.
        /// </summary>
        private void CheckMenuFile()
        {
            if (tabControl.TabCount > 0)
            {
                menuSave.Enabled = true;
                menuSaveAs.Enabled = true;
                menuPrint.Enabled = true;
                menuPrintPreview.Enabled = true;
                menuPageSetup.Enabled = true;
            }
            else
            {
                menuSave.Enabled = false;
                menuSaveAs.Enabled = false;
                menuPrint.Enabled = false;
                menuPrintPreview.Enabled = false;
                menuPageSetup.Enabled = false;
            }
        }
        /// <summary>
        /// Wired to both DropDownOpening and DropDownOpened of the Edit menu, so the items are
        /// refreshed twice each time it opens.
        /// </summary>
        private void menuEdit_DropDownOpening(object sender, EventArgs e)
        {
            CheckMenuEdit();
        }
        private void menuTabs_DropDownOpening(object sender, EventArgs e)
        {
            CheckMenuTabs();
        }
        private void menuFile_DropDownOpening(object sender, EventArgs e)
        {
            CheckMenuFile();
        }

        /// <summary>
        /// Closes every tab except hotTab. For an unsaved tab the prompt has Yes and No; Yes saves
        /// then removes, and any other answer removes the tab without saving.
        /// </summary>
        private void contextCloseAllBut_Click(object sender, EventArgs e) {
            // Works on a copy of the page list because pages are removed inside the loop.
            foreach (TabPage tp in new System.Collections.ArrayList(tabControl.TabPages))
            {
                // A reference comparison: only the exact page that was right-clicked is kept.
                if (tp != hotTab)
                {
                    if (tp.Text.EndsWith("*"))
                    {
                        tabControl.SelectedTab = tp;
                        DialogResult dr = MessageBox.Show("This document isn't saved, do you want to save it?", "Valvivo NotePad", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (dr == DialogResult.Yes)
                        {
                            CheckSave(GetRichTextBox(tp), tp);
                            tabControl.TabPages.Remove(tp);
                        }
                        else
                        {
                            tabControl.TabPages.Remove(tp);
                        }
                    }
                    else
                    {
                        tabControl.TabPages.Remove(tp);
                    }
                }
            }
        }

        /// <summary>
        /// Closes the right-clicked tab, not the selected one. It is selected first so the prompt
        /// shows the document it asks about; Cancel or closing the box keeps the tab.
        /// </summary>
        private void contextClose_Click(object sender, EventArgs e) {
            if (hotTab.Text.EndsWith("*"))
            {
                tabControl.SelectedTab = hotTab;
                DialogResult dr = MessageBox.Show("This document isn't saved, do you want to save it?", "Valvivo NotePad", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Yes)
                {
                    CheckSave(GetRichTextBox(hotTab), hotTab);
                    tabControl.TabPages.Remove(hotTab);
                }
                else if (dr == DialogResult.No)
                {
                    tabControl.TabPages.Remove(hotTab);
                }
            }
            else
            {
                tabControl.TabPages.Remove(hotTab);
            }
        }

        /// <summary>
        /// Refreshes the editor context menu for the selected tab before it opens; the opening is
        /// never cancelled.
        /// </summary>
        private void contextMenuBox_Opening(object sender, CancelEventArgs e)
        {
            CheckMenuEdit();
        }

        /// <summary>
        /// Shows the search pane of the selected tab, hiding the replace pane first so at most one
        /// of the two is visible, then calls FieldFocus on it.
        /// </summary>
        private void menuFind_Click(object sender, EventArgs e) {
            if (GetUserReplace().Visible)
            {
                GetUserReplace().Visible = false;
            }
            GetUserSearch().Visible = true;
            GetUserSearch().FieldFocus();
        }
        /// <summary>
        /// Mirror of menuFind_Click: the search pane is hidden and the replace pane shown, then
        /// FieldFocus is called on it.
        /// </summary>
        private void menuReplace_Click(object sender, EventArgs e) {
            if (GetUserSearch().Visible)
            {
                GetUserSearch().Visible = false;
            }
            GetUserReplace().Visible = true;
            GetUserReplace().FieldFocus();
        }

        /// <summary>
        /// A factor of 1 shows the text at its normal size.
        /// </summary>
        private void menuNoZoom_Click(object sender, EventArgs e)
        {
            GetRichTextBox().ZoomFactor = 1;
        }

        /// <summary>
        /// Doubles the zoom while the result stays below 64, the upper bound RichTextBox accepts.
        /// From 1 it goes 2, 4, 8, 16, 32; at 32 the next step would be 64, so the command stops
        /// there.
        /// </summary>
        private void menuZoomPlus_Click(object sender, EventArgs e)
        {
            if (GetRichTextBox().ZoomFactor * 2 < 64)
            {
                GetRichTextBox().ZoomFactor = GetRichTextBox().ZoomFactor * 2;
            }
        }

        /// <summary>
        /// Halves the zoom while the result stays above 1/64 (0.015625), the lower bound
        /// RichTextBox accepts. From 1 it goes down to 0.03125; halving that gives exactly
        /// 0.015625, which fails the test.
        /// </summary>
        private void menuZoomMinus_Click(object sender, EventArgs e)
        {
            if (GetRichTextBox().ZoomFactor / 2 > 0.015625)
            {
                GetRichTextBox().ZoomFactor = GetRichTextBox().ZoomFactor / 2;
            }
        }

        /// <summary>
        /// Uses the same two tests as the zoom commands, so each item is disabled exactly when
        /// clicking it would change nothing.
        /// </summary>
        private void menuView_DropDownOpening(object sender, EventArgs e)
        {
            if (GetRichTextBox().ZoomFactor / 2 > 0.015625)
            {
                menuZoomMinus.Enabled = true;
            }
            else
            {
                menuZoomMinus.Enabled = false;
            }
            if (GetRichTextBox().ZoomFactor * 2 < 64)
            {
                menuZoomPlus.Enabled = true;
            }
            else
            {
                menuZoomPlus.Enabled = false;
            }
        }

        private void menuFullScreen_Click(object sender, EventArgs e)
        {
            if (!isFull)
            {
                OpenFullScreen();
            }
            else
            {
                CloseFullScreen();
            }
        }
        /// <summary>
        /// Puts back the border and the bounds saved by OpenFullScreen; it relies on those fields
        /// having been filled first, which the isFull checks of its callers ensure.
        /// </summary>
        private void CloseFullScreen()
        {
            this.FormBorderStyle = FormBorderStyle.Sizable;
            butCloseFullScreen.Visible = false;
            this.Location = this.oldPoint;
            this.Height = oldHeight;
            this.Width = oldWidth;
            this.isFull = false;
            
        }
        /// <summary>
        /// Saves the window's size and position before removing the border, then moves the window
        /// to the origin and sizes it to the bounds of the screen that contains the point (0,0).
        /// Without a border the menu strip's right-aligned Close Full Screen item becomes the
        /// visible way back.
        /// </summary>
        private void OpenFullScreen()
        {
            oldWidth = this.Width;
            oldHeight = this.Height;
            oldPoint = this.Location;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new Point(0, 0);
            this.Width = Screen.GetBounds(new Point(0,0)).Width;
            this.Height = Screen.GetBounds(new Point(0,0)).Height;
            butCloseFullScreen.Visible = true;
            this.isFull = true;
            this.BringToFront();
        }

        /// <summary>
        /// Acts only in full screen, so a stray click cannot restore bounds that were never saved.
        /// </summary>
        private void butCloseFullScreen_Click(object sender, EventArgs e)
        {
            if (isFull)
            {
                CloseFullScreen();
            }
        }
        #region alignement²
        /// <summary>
        /// Sets the paragraph alignment of the selection, then marks the chosen alignment directly
        /// instead of reading it back through CheckAlign.
        /// </summary>
        private void menuCenterAlign_Click(object sender, EventArgs e)
        {
            GetRichTextBox().SelectionAlignment = HorizontalAlignment.Center;
            ResetAlignButtons();
            menuCenterAlign.Image = Properties.Resources.CheckIcon;
            butCentered.Checked = true;
        }

        /// <summary>
        /// Same steps as center alignment, for left.
        /// </summary>
        private void menuLeftAlign_Click(object sender, EventArgs e)
        {
            GetRichTextBox().SelectionAlignment = HorizontalAlignment.Left;
            ResetAlignButtons();
            menuLeftAlign.Image = Properties.Resources.CheckIcon;
            butLeftAlign.Checked = true;
        }

        /// <summary>
        /// Same steps as center alignment, for right.
        /// </summary>
        private void menuRightAlign_Click(object sender, EventArgs e)
        {
            GetRichTextBox().SelectionAlignment = HorizontalAlignment.Right;
            ResetAlignButtons();
            menuRightAlign.Image = Properties.Resources.CheckIcon;
            butRightAlign.Checked = true;
        }
        #endregion

        /// <summary>
        /// The dialog edits the settings of printDocument, which the print dialog and the preview
        /// also use, so a changed margin or paper size applies to both.
        /// </summary>
        private void menuPageSetup_Click(object sender, EventArgs e)
        {
            pageSetupDialog.ShowDialog();
        }

        private void menuPrintPreview_Click(object sender, EventArgs e)
        {
            // Under Mono the preview keeps its own controller on the document, so Print would
            // print into the preview; the document's controller is given back afterwards.
            PrintController printController = printDocument.PrintController;
            // The preview raises BeginPrint and then PrintPage page by page, so it renders the
            // selected tab's document from its first character.
            printPreviewDialog.ShowDialog();
            printDocument.PrintController = printController;
        }

        private void menuPrint_Click(object sender, EventArgs e)
        {
            // Under Mono the print dialog leaves its own controller on the document, so a later
            // preview would print to the printer; the document's controller is given back afterwards.
            PrintController printController = printDocument.PrintController;
            // The document prints only when the dialog is confirmed; on cancel nothing prints, but
            // the saved controller is still put back.
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                printDocument.Print();
            }
            printDocument.PrintController = printController;
        }
        
        /// <summary>
        /// Starts every print job or preview at the first character; without this reset a second
        /// run would start where the previous one ended and print nothing.
        /// </summary>
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            nextPageStart = 0;
        }

        /// <summary>
        /// Prints the selected tab's editor from nextPageStart to the end of its text and keeps the
        /// returned index as the start of the next page. More pages are requested while that index
        /// is below TextLength: with 5000 characters, a first page returning 2100 asks for another
        /// page, and a page returning 5000 ends the job.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            nextPageStart = GetRichTextBox().Print(nextPageStart, GetRichTextBox().TextLength, e);
            if (nextPageStart < GetRichTextBox().TextLength) {
                e.HasMorePages = true;
            }
            else {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// New reuses the selected tab instead of opening another one; a new tab is made only when
        /// none is open.
        /// </summary>
        private void menuNew_Click(object sender, EventArgs e)
        {
            ClearPage(GetRichTextBox(), tabControl.SelectedTab);
        }

        /// <summary>
        /// Clears the editor and resets the tab to an unnamed document. The title is reset after
        /// Clear, so any star that the change event adds during Clear is overwritten, and the empty
        /// ToolTipText sends the next save through SaveAs.
        /// </summary>
        private void ClearPage(RichTextBoxPrintCtrl rtb, TabPage tp) {
            if (tabControl.TabCount > 0) {
                if (tabControl.SelectedTab.Text.EndsWith("*"))
                {
                    DialogResult dr = MessageBox.Show("This document isn't saved, do you want to save it?", "Valvivo NotePad", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    if (dr == DialogResult.Yes)
                    {
                    }
                    else if (dr == DialogResult.No)
                    {
                        // Answering No discards the changes; Cancel or closing the box leaves the
                        // document as it is.
                        rtb.Clear();
                        tp.Text = "New Document";
                        tp.ToolTipText = "";
                    }

                }
                else
                {
                    rtb.Clear();
                    tp.Text = "New Document";
                    tp.ToolTipText = "";
                }
            }
            else
            {
                // With every tab closed, New simply opens a fresh tab.
                NewTab();
            }
        }

        private void menuOpen_Click(object sender, EventArgs e)
        {
            OpenFile();
        }
        /// <summary>
        /// Opens one path, as given on the command line, in a new tab. A name ending in ".rtf", in
        /// any letter case, is loaded as RTF, and anything else as plain text. The title is the
        /// part after the last backslash, so "C:\docs\a.txt" shows as "a.txt"; without a backslash
        /// LastIndexOf gives -1, the start becomes 0 and the whole path is the title. ToolTipText
        /// keeps the full path for later saves.
        /// </summary>
        private void OpenFileWithUrl(string url)
        {
            StreamReader sr = null;
            try
            {
                NewTab();
                sr = new StreamReader(url);
                if (url.ToLower().EndsWith(".rtf"))
                {
                    GetRichTextBox().Rtf = sr.ReadToEnd();
                }
                else
                {
                    GetRichTextBox().Text = sr.ReadToEnd();
                }
                // Closing here on success and again in finally is harmless, since closing a closed
                // reader does nothing.
                sr.Close();
                int indexlast = (url.LastIndexOf("\\") + 1);
                tabControl.SelectedTab.Text = url.Substring(indexlast);
                tabControl.SelectedTab.ToolTipText = url;
            }
            catch (Exception ex)
            {
                // On any error the message is shown and the tab made by NewTab stays open, empty
                // or partly loaded.
                MessageBox.Show("An error has occured : " + ex.Message, "Valvivo NotePad", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The reader is also closed when the text fails to load, as invalid RTF does.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Lets the user pick several files and opens each in its own new tab, named and loaded the
        /// same way as in OpenFileWithUrl. One try block covers the whole loop, so the first
        /// failure shows an error and skips the remaining files, while the tabs already opened
        /// stay.
        /// </summary>
        private void OpenFile() {

            OpenFileDialog ofd = new OpenFileDialog();
            // The first entry gathers all the listed extensions; the others narrow to one type or
            // show every file.
            ofd.Filter = "Text files (*.txt, *.rtf, *.html, *.php, *.bat)|*.txt; *.rtf; *.html; *.php; *.bat|Text files (*.txt)|*.txt|Html files (*.html)|*.html|PHP files (*.php)|*.php|Batch files (*.bat)|*.bat|RTF files (*.rtf)|*.rtf|All files (*.*)|*.*";
            ofd.Title = "Open a file";
            ofd.Multiselect = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                StreamReader sr = null;
                try
                {
                    //Ouverture de chaque fichier dans un nouvel onglet
                    foreach (string s in ofd.FileNames)
                    {
                        NewTab();
                        sr = new StreamReader(s);
                        // The format is chosen from the file's extension in any letter case,
                        // exactly as in OpenFileWithUrl.
                        if (s.ToLower().EndsWith(".rtf"))
                        {
                            GetRichTextBox().Rtf = sr.ReadToEnd();
                        }
                        else
                        {
                            GetRichTextBox().Text = sr.ReadToEnd();
                        }
                        sr.Close();
                        int indexlast = (s.LastIndexOf("\\") + 1);
                        tabControl.SelectedTab.Text = s.Substring(indexlast);
                        tabControl.SelectedTab.ToolTipText = s;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error has occured : " + ex.Message, "Valvivo NotePad", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The reader of a file that fails to load is closed too.
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a file name and writes the editor's content there. FilterIndex is 1-based and
        /// entry 1 is RTF, so only that entry writes Rtf; every other entry writes plain Text
        /// whatever extension is typed. For example "x.rtf" saved under All files is written as
        /// plain text, yet later saves of that tab go through SaveDirect, which goes by the
        /// extension and writes RTF. On success the title and ToolTipText take the new name and
        /// path, which also drops the unsaved mark.
        /// </summary>
        private void SaveAs(RichTextBoxPrintCtrl rtb, TabPage tp) {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "RTF files (*.rtf)| *.rtf |Text files (*.txt)| *.txt|Html files (*.html)|*.html|PHP files (*.php)|*.php|Batch files (*.bat)|*.bat|All files (*.*)|*.*";
            sfd.Title = "Save As";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // StreamWriter opened on a path creates the file or overwrites an existing
                    // one.
                    StreamWriter sw = new StreamWriter(sfd.FileName);
                    if (sfd.FilterIndex == 1)
                    {
                        sw.Write(rtb.Rtf);
                    }
                    else
                    {
                        sw.Write(rtb.Text);
                    }
                    sw.Close();
                    int indexlast = (sfd.FileName.LastIndexOf("\\") + 1);
                    tp.Text = sfd.FileName.Substring(indexlast);
                    tp.ToolTipText = sfd.FileName;
                    if (tp.Text.EndsWith("*"))
                    {
                        tp.Text = tp.Text.Substring(0, tp.Text.Length - 1);
                    }
                }
                catch (Exception ex)
                {
                    // On failure the title and path are left as they were, so the tab still shows
                    // as unsaved.
                    MessageBox.Show("An error has occured : " + ex.Message, "Valvivo NotePad", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void menuSaveAs_Click(object sender, EventArgs e)
        {
            // Save As always asks for a name, even for a tab that already has a path.
            SaveAs(GetRichTextBox(), tabControl.SelectedTab);
        }

        private void menuSave_Click(object sender, EventArgs e)
        {
            // Saves to the tab's known path, or asks for one when the tab has none.
            CheckSave(GetRichTextBox(), tabControl.SelectedTab);
        }

        /// <summary>
        /// An empty ToolTipText means the tab has never been opened from or saved to a file, or was
        /// reset by New, so the user is asked for a name; otherwise the stored path is overwritten.
        /// </summary>
        private void CheckSave(RichTextBoxPrintCtrl rtb, TabPage tp) {
            if (tp.ToolTipText == "")
            {
                SaveAs(rtb, tp);
            }
            else
            {
                SaveDirect(rtb, tp);
            }
        }
        /// <summary>
        /// Writes to the path stored in ToolTipText, choosing the format from that path's extension
        /// rather than from how the file was opened: "notes.RTF" is lowered and gets RTF,
        /// "notes.txt" gets plain text. On any error the message is shown and the star stays.
        /// </summary>
        private void SaveDirect(RichTextBoxPrintCtrl rtb, TabPage tp) {
            try
            {
                StreamWriter sw;
                if (tp.ToolTipText.ToLower().EndsWith(".rtf"))
                {
                    sw = new StreamWriter(tp.ToolTipText);
                    sw.Write(rtb.Rtf);
                }
                else
                {
                    sw = new StreamWriter(tp.ToolTipText);
                    sw.Write(rtb.Text);
                }
                // The writer is closed first, which flushes the file, so the marker is stripped only
                // once the file is written.
                sw.Close();
                if (tp.Text.EndsWith("*"))
                {
                    tp.Text = tp.Text.Substring(0, tp.Text.Length - 1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error has occured : " + ex.Message, "Valvivo NotePad", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same choice as CheckSave, but for the right-clicked tab, which may not be the selected
        /// one.
        /// </summary>
        private void ContextSave_Click(object sender, EventArgs e)
        {
            if (hotTab.ToolTipText == "")
            {
                SaveAs(GetRichTextBox(hotTab), hotTab);
            }
            else
            {
                SaveDirect(GetRichTextBox(hotTab), hotTab);
            }
        }

        /// <summary>
        /// Moves focus into the newly selected editor so typing goes to it, then refreshes the edit
        /// buttons, Undo and Redo and the font box. After the last tab closes, these run against
        /// the detached editor from GetRichTextBox.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetRichTextBox().Focus();
            CheckEditButtons();
            CheckUndoRedo();
            CheckFont();
        }

        #region ViewChild
        /// <summary>
        /// Each View toggle keeps the menu item's check icon in step with whether its bar is
        /// visible.
        /// </summary>
        private void menuStatusBar_Click(object sender, EventArgs e)
        {
            if (statusStrip.Visible)
            {
                menuStatusBar.Image = null;
                statusStrip.Visible = false;
            }
            else
            {
                menuStatusBar.Image = Properties.Resources.CheckIcon;
                statusStrip.Visible = true;
            }
        }

        private void menuFormatBar_Click(object sender, EventArgs e)
        {
            if (formatStrip.Visible)
            {
                menuFormatBar.Image = null;
                formatStrip.Visible = false;
            }
            else
            {
                menuFormatBar.Image = Properties.Resources.CheckIcon;
                formatStrip.Visible = true;
            }

        }

        private void menuToolBar_Click(object sender, EventArgs e)
        {
            if (toolStrip.Visible)
            {
                menuToolBar.Image = null;
                toolStrip.Visible = false;
            }
            else
            {
                menuToolBar.Image = Properties.Resources.CheckIcon;
                toolStrip.Visible = true;
            }
        }
        #endregion

        //Check Clipboard freqently
        protected override void WndProc(ref Message m)
        {
            // The two clipboard chain messages are handled here alone and never reach
            // base.WndProc; every other message goes on to the form as usual.
            switch (m.Msg)
            {
                case 0x0308:
                    //WindowsMessages.DRAWCLIPBOARD
                    //If the message is WindowsMessages.DRAWCLIPBOARD, we define our code to check the clipboard.      
                    CheckClipboard();
                    // Each window that receives the WindowsMessages.DRAWCLIPBOARD message must call the
                    // SendMessage function to pass the message on to the next window in the clipboard viewer chain.
                    SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                case 0x030D:
                    //WindowsMessages.CHANGECBCHAIN
                    // If the message is WindowsMessages.CHANGECBCHAIN, we are probably removing a window from the chain.
                    if (m.WParam == nextClipboardViewer)
                        // If the next window is closing, patch up the links.
                        // ie, if WParam (the form being removed) is = nextClipboardViewer, then we need to 
                        // set nextClipboardViewer = LParam (the next window in the clipboard viewer chain)
                        nextClipboardViewer = m.LParam;
                    else
                        SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                default:
                    // Let the form process the messages that we are                    
                    //ignoring with the base WndProc
                    base.WndProc(ref m);
                    break;
            }
        }

        #region FontStyle
        /// <summary>
        /// With text selected, SetStyle toggles bold character by character. With nothing selected,
        /// bold is toggled in the font at the caret, which applies to the text typed next, and the
        /// button and menu mark are set to match.
        /// </summary>
        private void menuBold_Click(object sender, EventArgs e)
        {
            RichTextBoxPrintCtrl rtb = GetRichTextBox();
            FontStyle fs;
            if (rtb.SelectedText != "")
            {
                SetStyle(rtb, "bold");
            }
            else
            {
                if (rtb.SelectionFont.Bold)
                {
                    fs = rtb.SelectionFont.Style;
                    // Clears only the bold bit and keeps the rest: Bold|Italic (1|2 = 3) becomes
                    // Italic (2).
                    fs &= ~FontStyle.Bold;
                    // Building from the current font keeps its family and size; only the style
                    // changes.
                    rtb.SelectionFont = new Font(rtb.SelectionFont, fs);
                    butBold.Checked = false;
                    menuBold.Image = null;
                }
                else
                {
                    fs = rtb.SelectionFont.Style;
                    // Sets only the bold bit: Italic (2) becomes Bold|Italic (3).
                    fs |= FontStyle.Bold;
                    rtb.SelectionFont = new Font(rtb.SelectionFont, fs);
                    butBold.Checked = true;
                    menuBold.Image = Properties.Resources.CheckIcon;
                }
            }
        }

        /// <summary>
        /// Same two paths as menuBold_Click, for italic.
        /// </summary>
        private void menuItalic_Click(object sender, EventArgs e)
        {
            RichTextBoxPrintCtrl rtb = GetRichTextBox();
            FontStyle fs;
            if (rtb.SelectedText != "")
            {
                SetStyle(rtb, "italic");
            }
            else
            {
                if (rtb.SelectionFont.Italic)
                {
                    fs = rtb.SelectionFont.Style;
                    fs &= ~FontStyle.Italic;
                    rtb.SelectionFont = new Font(rtb.SelectionFont, fs);
                    butItalic.Checked = false;
                    menuItalic.Image = null;
                }
                else
                {
                    fs = rtb.SelectionFont.Style;
                    fs |= FontStyle.Italic;
                    rtb.SelectionFont = new Font(rtb.SelectionFont, fs);
                    butItalic.Checked = true;
                    menuItalic.Image = Properties.Resources.CheckIcon;
                }
            }
        }

        /// <summary>
        /// Same two paths as menuBold_Click, for underline.
        /// </summary>
        private void menuUnderline_Click(object sender, EventArgs e)
        {
            RichTextBoxPrintCtrl rtb = GetRichTextBox();
            FontStyle fs;
            if (rtb.SelectedText != "")
            {
                SetStyle(rtb, "underline");
            }
            else
            {
                if (rtb.SelectionFont.Underline)
                {
                    fs = rtb.SelectionFont.Style;
                    fs &= ~FontStyle.Underline;
                    rtb.SelectionFont = new Font(rtb.SelectionFont, fs);
                    butUnderline.Checked = false;
                    menuUnderline.Image = null;
                }
                else
                {
                    fs = rtb.SelectionFont.Style;
                    fs |= FontStyle.Underline;
                    rtb.SelectionFont = new Font(rtb.SelectionFont, fs);
                    butUnderline.Checked = true;
                    menuUnderline.Image = Properties.Resources.CheckIcon;
                }
            }
        }

        /// <summary>
        /// Same two paths as menuBold_Click, for strikeout; it is wired to both the toolbar button
        /// and the Strikeout menu item.
        /// </summary>
        private void butStrike_Click(object sender, EventArgs e)
        {
            RichTextBoxPrintCtrl rtb = GetRichTextBox();
            FontStyle fs;
            if (rtb.SelectedText != "")
            {
                SetStyle(rtb, "strikeout");
            }
            else
            {
                if (rtb.SelectionFont.Strikeout)
                {
                    fs = rtb.SelectionFont.Style;
                    fs &= ~FontStyle.Strikeout;
                    rtb.SelectionFont = new Font(rtb.SelectionFont, fs);
                    butStrike.Checked = false;
                    menuStrike.Image = null;
                }
                else
                {
                    fs = rtb.SelectionFont.Style;
                    fs |= FontStyle.Strikeout;
                    rtb.SelectionFont = new Font(rtb.SelectionFont, fs);
                    butStrike.Checked = true;
                    menuStrike.Image = Properties.Resources.CheckIcon;
                }
            }
        }
        #endregion
        /// <summary>
        /// Clears every alignment mark on the menu and the toolbar; each caller then sets the one
        /// that applies.
        /// </summary>
        private void ResetAlignButtons()
        {
            menuLeftAlign.Image = null;
            menuCenterAlign.Image = null;
            menuRightAlign.Image = null;
            butCentered.Checked = false;
            butLeftAlign.Checked = false;
            butRightAlign.Checked = false;
        }

        private void comboFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void comboFonts_DropDownClosed(object sender, EventArgs e)
        {
            // canFont is set only by a click on the combo and cleared on Leave and after SetFont.
            // With text selected, the font is applied only after such a click. With nothing
            // selected, the font at the caret is set for the text typed next. Nothing is set while
            // the box shows no family, as CheckFont leaves it for a selection of mixed fonts.
            if (canFont && GetRichTextBox().SelectedText != "" && comboFonts.SelectedItem != null) {
                // SetFont clears canFont when it ends, so applying a second family to the same
                // selection needs another click on the box first.
                SetFont(GetRichTextBox());
            }
            else {
                if (GetRichTextBox().SelectedText == "" && comboFonts.SelectedItem != null) {
                    // Only the family changes; the size and style at the caret are kept.
                    GetRichTextBox().SelectionFont = new Font(comboFonts.SelectedItem.ToString(), GetRichTextBox().SelectionFont.Size, GetRichTextBox().SelectionFont.Style);
                }
            }
        }

        /// <summary>
        /// Wired to both the toolbar box and the ComboBox it hosts, so a click sets the flag
        /// whichever of the two raises it.
        /// </summary>
        private void comboFonts_Click(object sender, EventArgs e)
        {
            canFont = true;
        }
        /// <summary>
        /// Once focus leaves the box, a later closing of its list no longer changes selected text.
        /// </summary>
        private void comboFonts_Leave(object sender, EventArgs e)
        {
            canFont = false;
        }
        /// <summary>
        /// Applies the chosen family character by character. The size and style are taken from the
        /// font of the selection's first character, so every character in the range gets that same
        /// size and style.
        /// </summary>
        private void SetFont(RichTextBoxPrintCtrl rtb)
        {
            // Under Mono, SelectionLength counts each line break in the selection twice.
            string selection = rtb.SelectedText;
            // The count comes from the selected text itself, so it lines up with the indexes of
            // selection: for "ab\ncd" it is 5, the break at index 2 is skipped and four characters
            // get the font.
            int nbAChanger = selection.Length;
            // The start is saved because the loop moves the selection and the original range is
            // restored at the end.
            int deb = rtb.SelectionStart;
            // Under Mono, a slice of several lines pasted back through SelectedRtf comes back with
            // its lines mixed up, so each character is set in the editor itself. That edits no text,
            // so the tab is marked unsaved here.
            // Under Mono, SelectionFont is null when the selected runs differ in any way, style
            // included, so the size and style come from the first character. The family is read
            // first, as selecting a character moves the box to that character's family.
            string family = comboFonts.SelectedItem.ToString();
            // Selecting one character gives a non-null SelectionFont, even when the whole range
            // mixes fonts.
            rtb.Select(deb, 1);
            // One Font object is built here and given to every character, which is why they all
            // end up with the first character's size and style.
            Font font = new Font(family, rtb.SelectionFont.Size, rtb.SelectionFont.Style);
            for (int i = 0; i < nbAChanger; i++)
            {
                // Under Mono, setting SelectionFont on the line break of an empty line throws, and a
                // line break shows no font, so it is skipped.
                if (selection[i] == '\n') continue;
                // Selects exactly the one character at deb + i so only it takes the font.
                rtb.SelectionStart = deb + i;
                rtb.SelectionLength = 1;
                rtb.SelectionFont = font;
            }
            // Marks the tab unsaved and refreshes Undo and Redo as a typed change would.
            Textbox_TextChanged(rtb, EventArgs.Empty);
            canFont = false;
            // Focus goes back from the font box to the editor before the original range is
            // reselected.
            rtb.Focus();
            // Reselects from the saved start over the number of characters in the selected text.
            rtb.SelectionStart = deb;
            rtb.SelectionLength = nbAChanger;
        }
        /// <summary>
        /// Toggles one style on the selection, one character at a time. Each character flips
        /// according to its own state, so in a mixed selection the bold characters lose bold and
        /// the others gain it. The buttons end up showing the state of the last character.
        /// </summary>
        private void SetStyle(RichTextBoxPrintCtrl rtb, string style)
        {
            // Any exception, such as from reading the font of a character, ends the loop at that
            // character and is swallowed: the earlier characters stay toggled, the tab is not
            // marked unsaved and the selection is not restored.
            try
            {
                // Under Mono, SelectionLength counts each line break in the selection twice.
                string selection = rtb.SelectedText;
                // The count and start are taken from the selection before the loop moves it, so
                // the original range can be selected again at the end.
                int nbAChanger = selection.Length;
                int deb = rtb.SelectionStart;
                // Under Mono, a slice of several lines pasted back through SelectedRtf comes back
                // with its lines mixed up, so each character is toggled in the editor itself.
                for (int i = 0; i < nbAChanger; i++)
                {
                    // Under Mono, setting SelectionFont on the line break of an empty line throws,
                    // and a line break shows no font, so it is skipped.
                    if (selection[i] == '\n') continue;
                    rtb.SelectionStart = deb + i;
                    rtb.SelectionLength = 1;
                    // The style is read fresh for each character, so toggling one style keeps that
                    // character's other styles.
                    FontStyle fs = rtb.SelectionFont.Style;
                    // The style name must be one of the four lowercase strings the style handlers
                    // pass; any other string leaves fs as it was and only reapplies the same font.
                    if (style == "bold")
                    {
                        if (rtb.SelectionFont.Bold)
                        {
                            fs &= ~FontStyle.Bold;
                            butBold.Checked = false;
                            menuBold.Image = null;
                        }
                        else
                        {
                            fs |= FontStyle.Bold;
                            butBold.Checked = true;
                            menuBold.Image = Properties.Resources.CheckIcon;
                        }
                    }
                    else if (style == "italic")
                    {
                        if (rtb.SelectionFont.Italic)
                        {
                            fs &= ~FontStyle.Italic;
                            butItalic.Checked = false;
                            menuItalic.Image = null;
                        }
                        else
                        {
                            fs |= FontStyle.Italic;
                            butItalic.Checked = true;
                            menuItalic.Image = Properties.Resources.CheckIcon;
                        }
                    }
                    else if (style == "underline")
                    {
                        if (rtb.SelectionFont.Underline)
                        {
                            fs &= ~FontStyle.Underline;
                            butUnderline.Checked = false;
                            menuUnderline.Image = null;
                        }
                        else
                        {
                            fs |= FontStyle.Underline;
                            butUnderline.Checked = true;
                            menuUnderline.Image = Properties.Resources.CheckIcon;
                        }
                    }
                    else if (style == "strikeout")
                    {
                        if (rtb.SelectionFont.Strikeout)
                        {
                            fs &= ~FontStyle.Strikeout;
                            butStrike.Checked = false;
                            menuStrike.Image = null;
                        }
                        else
                        {
                            fs |= FontStyle.Strikeout;
                            butStrike.Checked = true;
                            menuStrike.Image = Properties.Resources.CheckIcon;
                        }
                    }
                    // Rebuilds the character's own font with the new style, keeping its family and
                    // size; in "aB" with B bold, a toggle of bold turns a bold and B regular.
                    rtb.SelectionFont = new Font(rtb.SelectionFont, fs);
                }
                // A change of style edits no text, so the tab is marked unsaved here. The reselect
                // then keeps the same characters highlighted.
                Textbox_TextChanged(rtb, EventArgs.Empty);
                // The reselect covers the same characters the loop visited, so the user sees the
                // range that was just restyled.
                rtb.SelectionStart = deb;
                rtb.SelectionLength = nbAChanger;
            }
            catch
            {
                //DO NOTHING !!
            }
        }
    }
}
