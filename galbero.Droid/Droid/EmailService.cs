/*
 * Declares an empty class that has no members and no behavior.
 */
namespace galbero.Droid
{
    public class EmailService
    {
    }
}
