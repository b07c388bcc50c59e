/*
 * Holds only a job name and, unlike the other jobs, does not derive from Job.
 */
namespace DraneRen.DataTypes
{
    internal class CreateActivityJob
    {
        public string JobName { get; set; }
    }
}
