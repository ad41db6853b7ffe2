/*
 * Stateless base type shared by sky objects and pauses, so either one can fill a plan slot.
 */
namespace SupernovaPlanGenerator.Model
{
    public class SlottableItem
    {
        public SlottableItem()
        {
        }
    }
}
