/*
 * Marker interface with no members; GetProperties returns it, and callers need a concrete type
 * such as ViewListProperties to read anything.
 */
namespace TallaVel.Common.UI
{
    public interface IProperties
    {
    }
}
