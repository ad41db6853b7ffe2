/*
 * An empty slot item; SequenceChromosome counts each one as fixed waiting time.
 */
namespace SupernovaPlanGenerator.Model
{
    public class Pause : SlottableItem
    {
        public Pause()
        {

        }
    }
}
