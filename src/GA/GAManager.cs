/*
 * Runs a genetic algorithm over a pool of chromosomes of type T. Each Cycle iteration scores the
 * pool, crosses the top 30 percent plus a few random picks into mutated offspring, tops the pool
 * up from the old pool's best, and swaps the weakest for freshly generated valid chromosomes. The
 * pool and the SourceData given to Generate come from a constructor or the two setters and must be
 * set before Cycle, which throws on an empty pool. Progress goes to the optional status callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using APTPlanGenerator.Util;

namespace SupernovaPlanGenerator.GA
{
    public class GAManager<T> where T : Chromosome, new()
    {
        public delegate void StatusCallBack(string message);

        public int TargetScore { get; set; }
        /// <summary>
        /// The cycle counter starts at 0 and the loop still runs when it equals MaxCycles, so up to
        /// 501 cycles run at the default.
        /// </summary>
        public int MaxCycles = 500;
        public bool TestBest = false;
        public bool BoostBest = true;
        private StatusCallBack _Callback;

        private const int _MinCycles = 1;
        private const int _SeeBack = 5;
        /// <summary>
        /// Both percentages are applied to the pool size and floored: with 40 chromosomes, 30 gives
        /// 12 best parents and 5 gives 2 renewals per cycle.
        /// </summary>
        private const double PercentBest = 30;
        private const double PercentRenewalPerCycle = 5.0;

        private double PoolValue = 0;
        private double PoolMedian = 0;
        /// <summary>
        /// Holds the average pool score of each cycle and is not cleared between Cycle calls, so
        /// the average in the status message covers every cycle run on this instance.
        /// </summary>
        private List<double> _Trend = new List<double>();
        private List<T> _GenePool;
        private int _NumberOfChromosomes = 0;
        private SourceData _SourceData;


        public GAManager(StatusCallBack callBack = null)
        {
            _GenePool = new List<T>();
            _NumberOfChromosomes = _GenePool.Count;
            _SourceData = new SourceData();
            _Callback = callBack;
        }

        public GAManager(List<T> genePool, StatusCallBack callBack = null)
        {
            _GenePool = genePool;
            _NumberOfChromosomes = _GenePool.Count;
            _SourceData = new SourceData();
            _Callback = callBack;
        }

        public GAManager(List<T> genePool, SourceData sourceData, StatusCallBack callBack = null)
        {
            _GenePool = genePool;
            _NumberOfChromosomes = _GenePool.Count;
            _SourceData = sourceData;
            _Callback = callBack;
        }

        public void GenePool(List<T> genePool)
        {
            _GenePool = genePool;
            _NumberOfChromosomes = _GenePool.Count;
        }

        public void SourceData(SourceData sourceData)
        {
            _SourceData = sourceData;
        }

        public T Cycle()
        {
            DebugLog.Log("GA cycle starting");
            // The pool size is fixed here for the whole run; each cycle's refill and renewal steps
            // bring the pool back to this count.
            _NumberOfChromosomes = _GenePool.Count;
            int cycle = 0;
            T perfectSolution = default(T);
            T bestChromosome = GetBestChromosome();
            T previousSolution = bestChromosome;

            // Runs at least once, then continues while cycle is at most MaxCycles and either no
            // perfect chromosome has been seen or the best Fit rose during the last cycle. It can
            // stop at the cap with no perfect chromosome, and Cycle then returns default(T).
            while (cycle < _MinCycles || (cycle <= MaxCycles && (perfectSolution == null || bestChromosome.Fit() > previousSolution.Fit())))
            {
                DebugLog.Log("Next GA cycle");
                int nbRenewal = (int)Math.Floor(_GenePool.Count * PercentRenewalPerCycle / 100);
                int nbBest = (int)Math.Floor(_GenePool.Count * PercentBest / 100);
                EvaluatePool();
                _Trend.Add(PoolValue);
                previousSolution = bestChromosome;
                CallBack("Cycle " + cycle.ToString() + "/" + MaxCycles.ToString() + ". Genepool score=" + PoolValue.ToString() + "/" + _Trend.Average(x => x).ToString() + ". Best=" + bestChromosome.Evaluate().ToString() + ". Target is " + TargetScore.ToString());

                {
                    List<T> newGenePool = new List<T>();
                    var bestChromosomes = GetBestChromosomes(nbBest);
                    // Parents are the nbBest top scorers plus nbRenewal random picks, which may
                    // repeat; with 40 chromosomes that is 12 + 2 = 14 parents.
                    bestChromosomes.AddRange(GetRandomChromosomes(nbRenewal));
                    Random random = new Random();
                    List<T> offspring = new List<T>();
                    // Cross over of the best
                    foreach (T chromosome in bestChromosomes)
                    {
                        // The upper bound of Next is exclusive, so Count lets any parent in the
                        // list be picked as a partner.
                        int position = random.Next(0, bestChromosomes.Count);
                        // Each parent yields at most one child with a randomly chosen partner,
                        // possibly itself; a null from CrossOver means no child.
                        T result = (T)chromosome.CrossOver(bestChromosomes.ElementAt(position));

                        if (result != null)
                        {
                            offspring.Add(result);
                            result.Mutate();
                        }
                    }

                    newGenePool.AddRange(offspring);
                    // _GenePool is still the old pool at this point, so the remaining places go to
                    // its top scorers: with 14 children and a pool of 40, the old pool's best 26
                    // are kept.
                    bestChromosomes = GetBestChromosomes(_NumberOfChromosomes - newGenePool.Count);

                    foreach (T chromo in bestChromosomes)
                        newGenePool.Add(chromo);

                    _GenePool = newGenePool;
                    // The nbRenewal lowest scorers of the new pool are removed and replaced below,
                    // which keeps the example at 40 - 2 + 2 = 40.
                    var worst = GetWorstChromosomes(nbRenewal);

                    foreach (T chromo in worst)
                        _GenePool.Remove(chromo);

                    int i = 0;

                    // Only valid chromosomes count toward nbRenewal, so generation is retried
                    // until that many valid ones have been added.
                    while (i < nbRenewal)
                    {
                        T chromo = new T();
                        chromo.Generate(_SourceData, true);

                        if (chromo.Valid())
                        {
                            _GenePool.Add(chromo);
                            i++;
                        }
                    }
                }
                {
                    bestChromosome = GetBestChromosome();
                }

                if (bestChromosome.IsPerfect())
                {
                    perfectSolution = bestChromosome;
                }

                cycle++;
            }

            DebugLog.Log("GA cycle finished");

            return perfectSolution;
        }

        private T GetBestChromosome()
        {
            if (_GenePool.Count == 0)
            {
                throw new InvalidOperationException("Empty list");
            }

            // Takes the top Evaluate score and, among the chromosomes tied on it, returns the one
            // with the highest Fit.
            T bestChromosome = GetBestChromosomes(1).ElementAt(0);
            var list = _GenePool.Where(x => x.Evaluate() == bestChromosome.Evaluate()).ToList();

            list = list.OrderByDescending(x => x.Fit()).ToList();
            bestChromosome = list.ElementAt(0);

            return bestChromosome;
        }

        private List<T> GetBestChromosomes(int nb)
        {
            if (_GenePool.Count == 0)
            {
                throw new InvalidOperationException("Empty list");
            }

            List<T> list = _GenePool.OrderByDescending(x => x.Evaluate()).ToList();

            return list.Take(nb).ToList();
        }

        private List<T> GetRandomChromosomes(int nb)
        {
            if (_GenePool.Count == 0)
            {
                throw new InvalidOperationException("Empty list");
            }

            List<T> result = new List<T>();

            Random random = new Random();

            for (int i = 0; i < nb; i++)
            {
                // Upper bound is exclusive, so Count lets any chromosome in the pool be drawn;
                // duplicates are possible.
                int rand = random.Next(0, _GenePool.Count);
                result.Add(_GenePool.ElementAt(rand));
            }

            return result;
        }

        private T GetWorstChromosome()
        {
            if (_GenePool.Count == 0)
            {
                throw new InvalidOperationException("Empty list");
            }

            return GetWorstChromosomes(1).ElementAt(0);
        }

        private List<T> GetWorstChromosomes(int nb)
        {
            if (_GenePool.Count == 0)
            {
                throw new InvalidOperationException("Empty list");
            }

            List<T> list = _GenePool.OrderBy(x => x.Evaluate()).ToList();

            return list.Take(nb).ToList();
        }

        private double EvaluatePool(List<T> pool)
        {
            return pool.Average(x => x.Evaluate());
        }

        private void EvaluatePool()
        {
            PoolValue = EvaluatePool(_GenePool);
        }

        private void CallBack(string message)
        {
            if (_Callback != null) _Callback(message);
        }
    }
}
