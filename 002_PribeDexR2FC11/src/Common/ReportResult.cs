/*
 * Holds one row of an export report: the element's id, its category and type names, and the
 * problem text, all set once by the constructor.
 */
namespace PribeDex.R2F.Common
{
    /// <summary>
    /// One error or warning about one element.
    /// </summary>
    public class ReportResult
    {
        public int ElementId { get; private set; }
        public string Category { get; private set; }
        public string Type { get; private set; }
        public string Problem { get; private set; }

        public ReportResult(int elementId, string category, string type, string problem)
        {
            ElementId = elementId;
            Category = category;
            Type = type;
            Problem = problem;
        }
    }
}
