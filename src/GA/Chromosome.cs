/*
 * Abstract base for the individuals GAManager evolves: the manager ranks them by Evaluate, breaks
 * ties with Fit, breeds them with CrossOver and Mutate, makes new ones through Generate and Valid,
 * and stops on IsPerfect. The static probability fields are shared by every subclass.
 */
namespace SupernovaPlanGenerator.GA
{
    public abstract class Chromosome
    {
        public static double MutationProbability = 0.15;
        public static double CorssOverProbability = 0.5;
        public static double FertilityProbability = 1.0;

        internal object Sequence { get; set; }
        public abstract bool IsPerfect();
        public abstract int TargetScore();
        public abstract bool Valid();
        public abstract int Evaluate();
        public abstract int Fit();
        public abstract Chromosome Reproduce(Chromosome otherGene);
        public abstract Chromosome CrossOver(Chromosome otherGene);
        public abstract void Mutate();
        public abstract void Generate(SourceData SourceData, bool generateSequence = false);
        public abstract Chromosome Mytosis();
        public abstract string Display();
        protected Chromosome()
        {
        }
    }
}
