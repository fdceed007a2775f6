/*
 * Adds extra card fields to the SfKanban KanbanModel: a rating, order ID, animation duration,
 * source, destination and a created-at text label.
 */
using Syncfusion.SfKanban.XForms;

namespace galbero.AgileSCRUM
{
    public class CustomKanbanModel : KanbanModel
    {
        #region Properties

        public float Rating { get; set; }

        public string OrderID { get; set; }

        public int AnimationDuration { get; set; }

        public string Source { get; set; }

        public string Destination { get; set; }

        public string Createdat { get; set; }

        #endregion
    }
}
