/*
 * Tells apart the two kinds of report rows: errors and warnings.
 */
namespace PribeDex.R2F.Common
{
    public enum REPORT_TYPES
    {
        ERRORS,
        WARNINGS
    }
}
