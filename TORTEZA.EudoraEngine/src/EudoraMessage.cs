/*
 * Declares an empty internal message type with no members or behaviour.
 */
namespace TORTEZA.EudoraEngine
{
    internal class EudoraMessage
    {
    }
}
