/*
 * Defines the contract for building an XML script node for a named plan from a sequence chromosome
 * and its source data.
 */
using System.Xml;
using SupernovaPlanGenerator.GA;
using SupernovaPlanGenerator;

namespace APTPlanGenerator.Output
{
    abstract class ScriptGenerator
    {
        public abstract XmlNode GenerateScript(string planName, XmlDocument xmlDoc, SequenceChromosome data, SourceData sourceData);
    }
}
