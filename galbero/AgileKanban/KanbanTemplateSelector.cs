using galbero.AgileKanban.Templates;
using Xamarin.Forms;

namespace galbero.AgileKanban
{
    /// <summary>
    /// The board's CardTemplate (CustomKanban.xaml): picks the Templates card view by the card's
    /// Category. A "Menu" card (the category the board's drag handlers treat apart) gets
    /// MenuTemplate and a "Delivery" card DeliveryTemplate; every other category, which includes
    /// all of the board's own columns, gets OrderTemplate.
    /// </summary>
    public class KanbanTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate orderTemplate = new DataTemplate(typeof(OrderTemplate));
        readonly DataTemplate menuTemplate = new DataTemplate(typeof(MenuTemplate));
        readonly DataTemplate deliveryTemplate = new DataTemplate(typeof(DeliveryTemplate));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var category = (item as CustomKanbanModel)?.Category?.ToString();
            if (category == "Menu")
                return menuTemplate;
            if (category == "Delivery")
                return deliveryTemplate;
            return orderTemplate;
        }
    }
}
