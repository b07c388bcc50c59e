/*
 * Defines an empty activity model whose constructor does nothing.
 */
namespace DraneRen.Models
{
    public class ActivityModel
    {
        public ActivityModel()
        {

        }
    }
}
