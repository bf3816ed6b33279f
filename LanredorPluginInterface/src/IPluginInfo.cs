using LanredorPluginInterface;
namespace LanredorPluginInterface
{
    /// <summary>
    /// A common interface for plugin information.
    /// The inheriting class acts as a factory
    /// for formulae instances.
    /// </summary>
    public interface IPluginInfo
    {
        /// <summary>
        /// The name of the plugin. An instance should
        /// return the same name as the assembly name of the DLL file it was packaged in.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Instantiates a formula of this specific type.
        /// </summary>
        /// <returns>A fractal formula</returns>
        RFractalFormulaAbstract GetFormula();

        /// <summary>
        /// Instantiates a formula of this specific type,
        /// with a specified context / relative working directory.
        /// </summary>
        /// <returns>A fractal formula</returns>
        RFractalFormulaAbstract GetFormula(string StartDirectory);
    }
}
