// Stand-in for the VSTO runtime (Microsoft.Office.Tools) that loads an Outlook add-in: its life cycle,
// factory, ribbons and collections, with only the members the add-in uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { }
    }
}

namespace Microsoft.Office.Tools
{
    public interface CachedDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }

    public class CustomTaskPaneCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public class Factory
    {
        readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory() { return ribbonFactory; }

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object container, string primaryCookie, string identifier, object containerComponent)
        {
            return new CustomTaskPaneCollection();
        }
    }

    public interface IFormRegion
    {
    }

    public class FormRegionCollectionBase : System.Collections.ObjectModel.ReadOnlyCollection<IFormRegion>
    {
        public FormRegionCollectionBase(IList<IFormRegion> list) : base(list) { }
    }

    public abstract class OutlookAddInBase
    {
        readonly IServiceProvider serviceProvider;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        public CachedDataHost DataHost { get { return null; } }

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { }
        protected virtual void OnStartup() { if (Startup != null) Startup(this, EventArgs.Empty); }
        protected virtual void OnShutdown() { if (Shutdown != null) Shutdown(this, EventArgs.Empty); }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// The cookie is ignored and the item comes from the host's GetService by type alone,
        /// whereas VSTO looks the host item up by its cookie.
        /// </summary>
        protected T GetHostItem<T>(Type type, string cookie)
        {
            return (T)serviceProvider.GetService(type);
        }

        public static IList<IFormRegion> GetFormRegions() { return new List<IFormRegion>(); }

        public FormRegionCollectionBase GetFormRegions(object window, Type type) { return new FormRegionCollectionBase(GetFormRegions()); }

        /// <summary>Loads the add-in as VSTO does: its [StartupObject] class, its life cycle and its ribbons.</summary>
        public static OutlookAddInBase Load(Assembly addIn, IServiceProvider host)
        {
            Type startup = addIn.GetTypes().First(t => t.IsDefined(typeof(VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute), false));
            OutlookAddInBase addInObject = (OutlookAddInBase)Activator.CreateInstance(startup, new Factory(), host);
            addInObject.Initialize();
            addInObject.InitializeDataBindings();
            RibbonBase.Ribbons.AddRange(addIn.GetTypes().Where(t => t.IsSubclassOf(typeof(RibbonBase)) && !t.IsAbstract).Select(t => (RibbonBase)Activator.CreateInstance(t, true)));
            addInObject.FinishInitialization();
            RibbonBase.Ribbons.ForEach(r => r.OnLoad());
            return addInObject;
        }

        public void Quit()
        {
            OnShutdown();
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
    }

    public class RibbonTab
    {
        public string Label { get; set; }
        public string Name { get; set; }
        public readonly List<RibbonGroup> Groups = new List<RibbonGroup>();
    }

    public class RibbonGroup
    {
        public string Label { get; set; }
        public string Name { get; set; }
        public readonly List<RibbonButton> Items = new List<RibbonButton>();
    }

    public class RibbonButton
    {
        public RibbonButton() { Enabled = true; }

        public string Label { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }
        public event RibbonControlEventHandler Click;

        /// <summary>A click as Office delivers it: an exception the handler lets out is caught and printed.</summary>
        public void PerformClick()
        {
            try
            {
                if (Enabled && Click != null) Click(this, new RibbonControlEventArgs());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
    }

    public class RibbonBase
    {
        public static readonly List<RibbonBase> Ribbons = new List<RibbonBase>();

        public RibbonBase(RibbonFactory factory) { Factory = factory; }

        public RibbonFactory Factory { get; private set; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public readonly List<RibbonTab> Tabs = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;

        internal void OnLoad()
        {
            if (Load != null) Load(this, new RibbonUIEventArgs());
        }
    }

    public class RibbonCollectionBase
    {
        public RibbonCollectionBase(RibbonFactory factory) { }

        protected T GetRibbon<T>() where T : RibbonBase
        {
            return RibbonBase.Ribbons.OfType<T>().FirstOrDefault();
        }
    }
}

namespace System.Deployment.Application
{
    /// <summary>Stand-in for ClickOnce: this copy is not network deployed.</summary>
    public class ApplicationDeployment
    {
        /// <summary>
        /// Fixed at false, whereas ClickOnce gives true for an application it deployed over the
        /// network.
        /// </summary>
        public static bool IsNetworkDeployed { get { return false; } }
        public static ApplicationDeployment CurrentDeployment { get { throw new InvalidDeploymentException(); } }
        public Version CurrentVersion { get { return null; } }
    }

    /// <summary>
    /// Derives straight from SystemException here, whereas in System.Deployment it derives from
    /// DeploymentException.
    /// </summary>
    public class InvalidDeploymentException : SystemException
    {
    }
}
