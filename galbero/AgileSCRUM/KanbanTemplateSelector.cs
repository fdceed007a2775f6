using Xamarin.Forms;

namespace galbero.AgileSCRUM
{
    /// <summary>
    /// The board's CardTemplate (SCRUMKanban.xaml): this board has a single card view,
    /// Templates.OrderTemplate, so every card gets it whatever its Category.
    /// </summary>
    public class KanbanTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate orderTemplate = new DataTemplate(typeof(Templates.OrderTemplate));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return orderTemplate;
        }
    }
}
