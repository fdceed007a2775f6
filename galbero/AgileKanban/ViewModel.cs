/*
 * Builds plain KanbanModel cards for a Kanban board, without the extra fields of the custom model.
 * When Global.KanbanData is present, each entry becomes one card, with its index as ID, its
 * heading as title and its long comment as description. Two fixed cards are then appended in every
 * case, so Cards holds at least two cards after construction.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Syncfusion.SfKanban.XForms;
namespace galbero.AgileKanban
{
    public class ViewModel
    {
        public ObservableCollection<KanbanModel> Cards { get; set; }
        public ViewModel()
        {
            Cards = new ObservableCollection<KanbanModel>();
			
            if (Global.KanbanData != null)
            {
                Cards.Clear();
                for (int i = 0; i < Global.KanbanData.Count; i++)
                {
                    // There is no try/catch here, so an exception while reading any entry escapes
                    // the constructor and no ViewModel is returned.
                    Cards.Add(new KanbanModel()
                    {
                        ID = i,
                        Title = Global.KanbanData.ElementAt(i).Heading,
                        ImageURL = Global.KanbanData.ElementAt(i).Postcode,
                        Category = Global.KanbanData.ElementAt(i).Confirmationdate,
                        Description = Global.KanbanData.ElementAt(i).Long_comment,
                        ColorKey = "Orange",
                        Tags = new string[]
                        {
                            Global.KanbanData.ElementAt(i).Service_category,
                            Global.KanbanData.ElementAt(i).Service_subcategory
                        }
                    });
                }
            }
                // These two cards sit outside the null check, after any loaded cards, with fixed
                // IDs, categories and colour keys; the second uses "Green" while every loaded card
                // is "Orange".
                Cards.Add(new KanbanModel()
                {
                    ID = 13,
                    Title = "STC MATE Implementation",
                    ImageURL = "stc",
                    Category = "Review",
                    Description = "Connectivity testing and demo",
                    ColorKey = "Orange",
                    Tags = new string[]
                    {
                        "MSDP",
                        "STC"
                    }
                });
                Cards.Add(new KanbanModel()
                {
                    ID = 43,
                    Title = "SDE 3.0",
                    Category = "Closed",
                    ImageURL = "wglobal",
                    Description = "Transformation efficiency achivement",
                    ColorKey = "Green",
                    Tags = new string[]
                    {
                        "Story",
                        "Customer"
                    }
                });
        }
    }
}
