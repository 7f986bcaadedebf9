/*
 * Declares the controls of a Windows Forms window as fields of a partial class, along with a few
 * fields of shared state and the disposal logic that releases the form's components. Most control
 * fields are public, so any code holding a MainForm reference can read or change these controls
 * directly. The form also keeps references to a SearchForm and a DataSelectForm, plus flags that
 * record their state. On disposal it releases its component container before handing off to the
 * base Form.
 */
using System.Windows.Forms;

namespace drabedor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Holds non-visual components that need disposal. It can be null, so Dispose checks it
        /// before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The control fields are public rather than private, so other classes can reach each
        /// control through a MainForm instance without accessor methods.
        /// </summary>
        public ListBox P1_CharacterList;
        public TextBox P1_1_MaxHP;
        public TextBox P1_1_NowHP;
        public TextBox P1_1_NowTP;
        public TabControl MainTab;
        public TabPage MainTabPage1;
        public ToolStrip MainToolStrip;
        public ToolStripSeparator toolStripSeparator1;
        public ToolStripButton ReLoadButton;
        public ToolStripSeparator toolStripSeparator2;
        public ToolStripButton SaveButton;
        public ToolStripSeparator toolStripSeparator3;
        public ToolStripButton OpenSearchWindowButton;
        public ToolStripSeparator toolStripSeparator4;
        public ToolStripSeparator toolStripSeparator5;
        public ToolStripSeparator toolStripSeparator6;
        public ToolStripButton AboutButton;
        public ToolStripSeparator toolStripSeparator7;
        public ToolStripButton SystemDataButton;
        public Panel AboutPanel;
        public PictureBox AboutIcon;
        public Label AboutSoftwareName;
        public Label AboutLine1_2;
        public Label AboutLine1_1;
        public Label AboutInfoText;
        public Panel P1_1;
        public TabControl P1_Tab;
        public TabPage MainTabPage1TabPage1;
        public Label P1_Line1_2;
        public Label P1_Line1_1;
        public TabControl SystemTab;
        public TabPage SystemTabPage1;
        public Panel SystemTabPage1_1;
        public Label P1_1_MaxHPLabel;
        public Label P1_1_NowHPLabel;
        public Label P1_1_NowTPLabel;
        public TextBox P1_1_EXP;
        public Label P1_1_EXPLabel;
        public Panel P1_3;
        public Panel P1_2;
        public TextBox P1_1_BATK;
        public Label P1_1_BATKLabel;
        public ComboBox P1_3_Pilot1;
        public ComboBox P1_3_Pilot3;
        public ComboBox P1_3_Pilot2;
        /// <summary>
        /// Private, unlike most control fields here, so only code inside MainForm can set or change
        /// its tooltip text.
        /// </summary>
        private ToolTip MainTip;
        public ToolStripButton OpenFileButton;
        public TextBox P1_1_MaxTP;
        public Label P1_1_MaxTPLabel;
        public ComboBox P1_3_Pilot4;
        public Label PS1_1_RobotLabel;
        public Label PS1_1_WordLabel;
        public Label PS1_1_CharacterLabel;
        public Label PS1_1_SPModeLabel;
        public Label PS1_1_ScenarioLabel;
        public Label PS1_1_SoundLabel;
        public Label PS1_1_Line1_1;
        public Label PS1_1_Line1_2;
        public CheckBox PS1_1_Robot;
        public CheckBox PS1_1_Word;
        public CheckBox PS1_1_Character;
        public CheckBox PS1_1_SPMode;
        public CheckBox PS1_1_Scenario;
        public CheckBox PS1_1_Sound;
        public ToolStripButton DataSelectButton;
        /// <summary>
        /// This and the other private TabPage fields can only be reached from within this class;
        /// other code sees only the public TabControl fields that hold them.
        /// </summary>
        private TabPage MainTabPage4;
        public TabControl P4_Tab;
        public Label P4_Line1_2;
        public Panel P4_1;
        private TabPage MainTabPage1TabPage2;
        private TabPage MainTabPage4TabPage1;
        private TabPage MainTabPage4TabPage2;
        public TextBox P1_1_MATK;
        public Label P1_1_MATKLabel;
        public TextBox P1_1_MDEF;
        public Label P1_1_MDEFLabel;
        public TextBox P1_1_BDEF;
        public Label P1_1_BDEFLabel;
        public Label P4_Line1_1;
        public TextBox P4_1_GALD;
        public Label P4_1_GALDLabel;
        private TabPage MainTabPage3;
        public Label P3_Line1_1;
        public TabControl P3_Tab;
        private TabPage MainTabPage3TabPage1;
        private TabPage MainTabPage3TabPage2;
        public Label P3_Line1_2;
        public TextBox P1_2_SLv;
        public Label P1_2_SLvLabel;
        public ListBox P1_2_SkillList;
        private TabPage MainTabPage2;
        public ToolStripButton AutoRunButton4;
        public Label P2_Line1_1;
        public TabControl P2_Tab;
        private TabPage MainTabPage2TabPage1;
        private TabPage MainTabPage2TabPage2;
        public Label P2_Line1_2;
        public Panel P2_1;
        public ListBox P2_1_ItemList;
        public TextBox P2_1_ItemCount;
        public Label P2_1_ItemCountLabel;
        private TabPage MainTabPage2TabPage3;
        private TabPage MainTabPage2TabPage4;
        private TabPage MainTabPage2TabPage5;
        public Panel P2_2;
        public TextBox P2_2_ItemCount;
        public Label P2_2_ItemCountLabel;
        public ListBox P2_2_ItemList;
        private TabPage MainTabPage3TabPage3;
        private TabPage MainTabPage3TabPage4;
        private TabPage MainTabPage3TabPage5;
        public Panel P2_3;
        public TextBox P2_3_ItemCount;
        public Label P2_3_ItemCountLabel;
        public ListBox P2_3_ItemList;
        public Panel P2_4;
        public TextBox P2_4_ItemCount;
        public Label P2_4_ItemCountLabel;
        public ListBox P2_4_ItemList;
        public Panel P2_5;
        public TextBox P2_5_ItemCount;
        public Label P2_5_ItemCountLabel;
        public ListBox P2_5_ItemList;
        public Panel P3_1;
        public TextBox P3_1_ItemCount;
        public Label P3_1_ItemCountLabel;
        public ListBox P3_1_ItemList;
        public Panel P3_2;
        public TextBox P3_2_ItemCount;
        public Label P3_2_ItemCountLabel;
        public ListBox P3_2_ItemList;
        public Panel P3_3;
        public TextBox P3_3_ItemCount;
        public Label P3_3_ItemCountLabel;
        public ListBox P3_3_ItemList;
        public Panel P3_4;
        public TextBox P3_4_ItemCount;
        public Label P3_4_ItemCountLabel;
        public ListBox P3_4_ItemList;
        public Panel P3_5;
        public TextBox P3_5_ItemCount;
        public Label P3_5_ItemCountLabel;
        public ListBox P3_5_ItemList;
        public Label P4_1_Line1_1;
        public Label P4_1_Line1_2;
        public ComboBox P4_1_PartyTop;
        public Label P4_1_PartyTopLabel;
        public ComboBox P4_1_PartySelect;
        public Label P4_1_PartyLabel;
        public ListBox P4_1_PartyList;
        public ToolStripButton AutoRunButton2;
        public ToolStripButton AutoRunButton1;
        /// <summary>
        /// A split button has its own click action and also a drop-down arrow that opens the menu
        /// items declared as AutoRun3_01 through AutoRun3_08.
        /// </summary>
        public ToolStripSplitButton AutoRunButton3;
        public ToolStripButton AutoRunButton5;
        /// <summary>
        /// The drop-down items are private, so outside code cannot reach them through this form and
        /// sees only the split button itself.
        /// </summary>
        private ToolStripMenuItem AutoRun3_01;
        private ToolStripMenuItem AutoRun3_02;
        private ToolStripMenuItem AutoRun3_03;
        private ToolStripMenuItem AutoRun3_04;
        private ToolStripMenuItem AutoRun3_05;
        private ToolStripMenuItem AutoRun3_06;
        private ToolStripMenuItem AutoRun3_07;
        private ToolStripMenuItem AutoRun3_08;
        /// <summary>
        /// Private like the drop-down items, unlike the public separators declared earlier.
        /// </summary>
        private ToolStripSeparator toolStripSeparator8;
        public ComboBox P4_1_Ring;
        public Label P4_1_RingLabel;
        public TextBox P1_1_MaxSP;
        public Label P1_1_MaxSPLabel;
        public TextBox P1_1_LUK;
        public Label P1_1_LUKLabel;
        public TextBox P1_1_SPD;
        public Label P1_1_SPDLabel;
        public Panel P4_2;
        public Label P4_2_RecipeLabel;
        /// <summary>
        /// A CheckedListBox keeps a separate checked state for each entry, unlike the plain ListBox
        /// fields above.
        /// </summary>
        public CheckedListBox P4_2_RecipeList;
        public ToolStripSplitButton AutoRunButton6;
        /// <summary>
        /// The only drop-down item declared for the second split button.
        /// </summary>
        private ToolStripMenuItem AutoRun6_01;

        /// <summary>
        /// Private flag that starts false. No code in this file sets or reads it.
        /// </summary>
        private bool errorFlag = false;

        /// <summary>
        /// The field has the same name as its type. C# accepts this, and a name like
        /// SearchForm.Member is resolved to the field or to the type depending on whether Member is
        /// an instance or a static member.
        /// </summary>
        public SearchForm SearchForm;
        /// <summary>
        /// Starts false and is protected, so this class and any subclass of MainForm can read or
        /// set it, but other classes cannot.
        /// </summary>
        protected bool searchFormShow = false;
        /// <summary>
        /// Public, so other classes can get to the data-selection window through this form.
        /// </summary>
        public DataSelectForm DataSelectForm;
        /// <summary>
        /// Public int starting at 0. This file gives no meaning to any other value.
        /// </summary>
        public int DataSelectFlag = 0;

        /// <summary>
        /// Follows the standard dispose pattern. disposing is true when Dispose() is called
        /// directly and false when called from a finalizer, where other managed objects must not be
        /// touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both checks are needed. Without the disposing check, a finalizer run would touch
            // managed components; without the null check, a form with no container would throw
            // here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called last so the base Form releases its window handle and child controls after
            // this class's own resources are gone.
            base.Dispose(disposing);
        }
    }
}
