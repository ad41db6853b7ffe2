/*
 * Holds one candidate observing plan for the genetic search as an array of slots, each a SkyObject
 * or a Pause. Generate copies site, time and timing settings from SourceData and, when asked,
 * shuffles the selected targets and enough pauses into the slots. Evaluate walks the slots from
 * RefTime, moving the clock Interval seconds per target and Pause seconds per pause, and scores
 * every pause plus each target above MinAlt at its slot time. CrossOver and Mutate make variants
 * that are kept only when Valid holds, and Mytosis copies the settings but not the slots into a
 * new instance.
 */
using SupernovaPlanGenerator.GA;
using SupernovaPlanGenerator.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SupernovaPlanGenerator
{
    public class SequenceChromosome:Chromosome
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public DateTime RefTime { get; set; }
        public int Interval { get; set; }

        /// <summary>
        /// Held as an int, so Generate truncates the source value: 30.7 becomes 30.
        /// </summary>
        public int MinAlt { get; set; }
        public int NumberOfSlots { get; set; }
        public int NumberOfTargets { get; set; }

        /// <summary>
        /// Upper bound on shuffle attempts in Generate.
        /// </summary>
        private const int _MaxGenerationAttempts = 500;

        public SupernovaPlanGenerator.Model.Hemisphere hemisphere { get; set; }

        /// <summary>
        /// Seconds a pause slot lasts; Generate leaves it at its value, while Mytosis copies it.
        /// </summary>
        public int Pause { get; set; } = 60;
        /// <summary>
        /// Every slot starts out null until Generate or a caller fills it.
        /// </summary>
        public SequenceChromosome(int slots)
        {
            Sequence = new SlottableItem[slots];
        }
		
		/// <summary>
		/// With no array, any method that casts and walks Sequence throws until Sequence is set.
		/// </summary>
		public SequenceChromosome()
		{
			Sequence = null;
		}

        /// <summary>
        /// The highest score Evaluate can return, reached when every slot scores.
        /// </summary>
        public override int TargetScore()
        {
            return NumberOfSlots;
        }

        /// <summary>
        /// Needs exactly NumberOfTargets SkyObject entries with distinct names; pauses and null
        /// slots are not checked. With three targets, A, B, A, P, P fails because only two names
        /// are distinct.
        /// </summary>
        public bool Valid(SlottableItem[] sequence)
        {
            bool Return = true;
            var o = sequence.ToList().Where(x => x is SkyObject).ToList();
            if (o.Count() != NumberOfTargets)
                Return = false;
            if (o.Select(x=>((SkyObject)x).Name).Distinct().Count() != NumberOfTargets)
                Return = false;
            return Return;
        }

        public override bool Valid()
        {
            return Valid((SlottableItem[]) Sequence);

        }
        
        /// <summary>
        /// True only when every slot scored, meaning each slot holds a pause or a target above
        /// MinAlt at its time.
        /// </summary>
        public override bool IsPerfect()
        {
            return (Evaluate() == ((SlottableItem[])Sequence).Length);
        }

        /// <summary>
        /// Adds up slot durations until NumberOfTargets targets are counted, so pauses after the
        /// last target add nothing: with Interval 300, Pause 60 and two targets, P, A, P, B, P
        /// gives 60 + 300 + 60 + 300 = 720.
        /// </summary>
        public override int Fit()
        {
            int Return = 0;
            int NbTarget = 0;

            for (int i = 0; i < ((SlottableItem[])Sequence).Length && NbTarget<NumberOfTargets; i++)
            {
                SlottableItem o = ((SlottableItem[])Sequence)[i];
                if (o is SkyObject)
                {
                    Return += Interval;
                    NbTarget++;
                } else if (o is Pause)
                {
                    Return += Pause;
                }
            }

            return Return;
        }

        public override int Evaluate()
        {
            int Return = 0;
            DateTime currentTime = RefTime.AddDays(0);

            {
                foreach (SlottableItem o in (SlottableItem[])Sequence)
                {
                    if (o is SkyObject)
                    {
                        // Each target is tested at the start of its slot: from RefTime 22:00 with
                        // Pause 60 and Interval 600, P, A, B tests A at 22:01 and B at 22:11.
                        if (((SkyObject)o).IsAboveAltAtTime(currentTime, Interval, Latitude, Longitude, MinAlt, hemisphere))
                        {
                            Return++;
                        }
                        currentTime = currentTime.AddSeconds(Interval);
                    } else if(o is Pause)
                    {
                        // A pause always scores, so filler slots never lower the result.
                        Return++;
                        currentTime = currentTime.AddSeconds(Pause);
                    }
                }
            }
            return Return;
        }

        /// <summary>
        /// Next(0, 100) gives 0 to 99 and the test uses &lt;=, so a probability of 0.5 passes 51 of
        /// 100 rolls. A failed roll returns null; a failed crossover falls back to Mytosis, whose
        /// slots are all null.
        /// </summary>
        public override Chromosome Reproduce(Chromosome otherGene)
        {
            Random random = new Random();
            int rInt = random.Next(0, 100);
            if (rInt <= (Chromosome.FertilityProbability * 100))
            {
                Chromosome Fertile = CrossOver(otherGene);
                if (Fertile != null)
                    return Fertile;
                else
                    return Mytosis();
            }
            else return null;
        }

        public override Chromosome CrossOver(Chromosome otherGene)
        {
            Random random = new Random();
            int rInt = random.Next(0, 100);
            // The same roll rule as Reproduce applies.
            if (rInt <= (Chromosome.CorssOverProbability * 100))
            {
                SlottableItem[] seq1 = (SlottableItem[])Sequence;
                SlottableItem[] seq2 = (SlottableItem[])otherGene.Sequence;
                // The same generator as the roll: a second one made at once would share its seed.
                int Split = random.Next(0, seq1.Length - 1);
                SlottableItem[] mixSeq = new SlottableItem[seq1.Length];
                System.Array.Copy(seq1, 0, mixSeq, 0, Split);
                System.Array.Copy(seq2, Split, mixSeq, Split, seq1.Length - Split);
                // Joined halves often repeat or lose a target, so only a mix that passes Valid is
                // returned; otherwise the result is null.
                if (Valid(mixSeq))
                {
                    // Mytosis supplies the settings, and then the mixed slots replace its empty
                    // array.
                    Chromosome newGene = this.Mytosis();
                    newGene.Sequence = mixSeq;
                    return newGene;
                }
            }
            return null;
        }

        /// <summary>
        /// Swaps two slots in place; the swap keeps the same items, so the count and names Valid
        /// checks do not change, and equal indexes leave the order as it was.
        /// </summary>
        public override void Mutate()
        {
            SlottableItem[] sequence1 = (SlottableItem[])Sequence;
            Random rnd1 = new Random();
            int rInt1 = rnd1.Next(0, 100);
            if (rInt1 <= (Chromosome.MutationProbability * 100))
            {
                // The same generator as the roll: a second one made at once would share its seed.
                int Split1 = rnd1.Next(0, sequence1.Length);
                int Split2 = rnd1.Next(0, sequence1.Length);
                SlottableItem G1 = sequence1[Split1];
                SlottableItem G2 = sequence1[Split2];
                sequence1[Split1] = G2;
                sequence1[Split2] = G1;
                if (Valid(sequence1))
                    Sequence = sequence1;
            }
        }

        public override void Generate(SourceData sourceData, bool generateSequence = false)
        {
            Latitude = (double)sourceData.GetData("Latitude");
            Longitude = (double)sourceData.GetData("Longitude");
            RefTime = (DateTime)sourceData.GetData("RefTime");
            // The stored value is unboxed as a double first, since unboxing needs the exact type,
            // and then truncated to int.
            MinAlt = (int)(double)sourceData.GetData("MinAlt");
            Interval = sourceData.TargetDuration();
            NumberOfSlots = sourceData.NumberOfSlots();
            hemisphere = (SupernovaPlanGenerator.Model.Hemisphere)sourceData.GetData("Hemisphere");

            if (generateSequence)
            {
                //Generate Sequence

                bool success = false;
                int attempt = 0;
                Random rd = new Random();
                while (!success && attempt < _MaxGenerationAttempts)
                {
                    // NumberOfTargets is reset on each attempt to the number of selected rows.
                    List<DataGridViewRow> selectedRows = (List<DataGridViewRow>)sourceData.GetData("SelectedRows");
                    List<SkyObject> SNData = (List<SkyObject>)sourceData.GetData("SNData");
                    NumberOfTargets = selectedRows.Count;
                    Sequence = new SlottableItem[NumberOfSlots];
                    try
                    {
                        List<string> targets = new List<string>();
                        targets.AddRange(selectedRows.Select(x => (string)x.Cells["Name"].Value));
                        // Pads the name list with "Pause" entries so that, together with the
                        // targets, it matches the slot count.
                        for(int i =0;i< sourceData.NumberOfSlots()- selectedRows.Count();i++)
                            targets.Add("Pause");

                        int max = targets.Count();
                        // Draws without replacement, which gives a uniform shuffle: from [A, B,
                        // Pause, Pause], drawing index 2 puts a Pause in slot 0 and leaves [A, B,
                        // Pause].
                        for (int i = 0; i < max; i++)
                        {
                            int rInt = rd.Next(0, targets.Count());

                            // A target whose name is exactly "Pause" is placed as a pause.
                            if (targets.ElementAt(rInt).Equals("Pause"))
                                ((SlottableItem[])Sequence)[i] = new Pause();
                            else
                                ((SlottableItem[])Sequence)[i] = SNData.First(x => x.Name.Equals(targets.ElementAt(rInt)));
                            targets.RemoveAt(rInt);
                        }
                        // Fails when the selected names repeat, since the distinct count then
                        // falls short.
                        if (Valid((SlottableItem[])Sequence))
                            success = true;
                    }
                    catch (Exception) { }
                    // Any exception, such as First finding no matching name, ends the attempt and
                    // the loop tries again. If every attempt fails, Sequence keeps the array from
                    // the last attempt.
                    attempt++;
                }
            }
        }

        /// <summary>
        /// Gives a new slot array of NumberOfSlots nulls; callers must fill it, as CrossOver does.
        /// </summary>
        public override Chromosome Mytosis()
        {
            SequenceChromosome newG = new SequenceChromosome(NumberOfSlots);
            newG.Latitude = this.Latitude;
            newG.Longitude = this.Longitude;
            newG.RefTime = this.RefTime;
            newG.Interval = this.Interval;
            newG.Pause = this.Pause;
            newG.MinAlt = this.MinAlt;
            newG.NumberOfSlots = this.NumberOfSlots;
            newG.NumberOfTargets = this.NumberOfTargets;
            newG.hemisphere = this.hemisphere;
            return newG;
        }

        /// <summary>
        /// Joins slot labels with ", ", using each target's name and "P" for anything else,
        /// including null slots: A, P, B.
        /// </summary>
        public override string Display()
        {
            string Return = "";
            foreach (SlottableItem o in (SlottableItem[])Sequence)
            {
                if(!string.IsNullOrEmpty(Return))
                    Return += ", ";
                if (o is SkyObject)
                {
                    Return += ((SkyObject)o).Name;
                }
                else
                {
                    Return += "P";
                }
            }
            return Return;
        }
	}
}
