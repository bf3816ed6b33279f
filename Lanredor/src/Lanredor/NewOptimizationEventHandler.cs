/*
 * Declares a callback type taking no arguments and returning nothing, for subscribers.
 */
namespace Lanredor
{
    public delegate void NewOptimizationEventHandler();
}
