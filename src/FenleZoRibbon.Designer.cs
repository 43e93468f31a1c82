namespace OutlookAddIn4
{
    partial class FenleZoRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        public FenleZoRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabFenleZo = this.Factory.CreateRibbonTab();
            this.groupFenleZo = this.Factory.CreateRibbonGroup();
            this.addButton = this.Factory.CreateRibbonButton();
            this.viewButton = this.Factory.CreateRibbonButton();
            this.removeButton = this.Factory.CreateRibbonButton();
            this.settingsButton = this.Factory.CreateRibbonButton();
            // 
            // tabFenleZo
            // 
            this.tabFenleZo.Groups.Add(this.groupFenleZo);
            this.tabFenleZo.Label = "FenleZo";
            this.tabFenleZo.Name = "tabFenleZo";
            // 
            // groupFenleZo
            // 
            this.groupFenleZo.Items.Add(this.addButton);
            this.groupFenleZo.Items.Add(this.viewButton);
            this.groupFenleZo.Items.Add(this.removeButton);
            this.groupFenleZo.Items.Add(this.settingsButton);
            this.groupFenleZo.Label = "FenleZo";
            this.groupFenleZo.Name = "groupFenleZo";
            // 
            // addButton
            // 
            this.addButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.addButton.Label = Resources.Resources.RibbonBtnAddFenleZo;
            this.addButton.Name = "addButton";
            this.addButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.addButton_Click);
            // 
            // viewButton
            // 
            this.viewButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.viewButton.Label = Resources.Resources.RibbonBtnViewInFenleZo;
            this.viewButton.Name = "viewButton";
            this.viewButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.viewButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.removeButton.Label = Resources.Resources.RibbonBtnRemoveFromFenleZo;
            this.removeButton.Name = "removeButton";
            this.removeButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.removeButton_Click);
            // 
            // settingsButton
            // 
            this.settingsButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.settingsButton.Label = Resources.Resources.RibbonBtnSettings;
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.settingsButton_Click);
            // 
            // FenleZoRibbon
            // 
            this.Name = "FenleZoRibbon";
            this.RibbonType = "Microsoft.Outlook.Explorer";
            this.Tabs.Add(this.tabFenleZo);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.FenleZoRibbon_Load);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tabFenleZo;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupFenleZo;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton addButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton viewButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton removeButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton settingsButton;
    }

    partial class ThisRibbonCollection
    {
        internal FenleZoRibbon FenleZoRibbon
        {
            get { return this.GetRibbon<FenleZoRibbon>(); }
        }
    }
}
