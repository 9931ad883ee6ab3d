// Stand-in for the CAD host's interop types that IModelDoc2 names (the host is not rebuilt here).
// Each is an empty interface: nothing in this program calls a member of them.
namespace SolidWorks.Interop.sldworks
{
    public interface EquationMgr { }
    public interface Sketch { }
    public interface FeatureManager { }
    public interface ModelDocExtension { }
    public interface ConfigurationManager { }
    public interface SketchManager { }
}
