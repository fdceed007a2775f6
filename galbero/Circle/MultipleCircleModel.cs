namespace galbero.Circle
{
    /// <summary>
    /// One ring of the multiple-circle doughnut: the item (XValue) with its progress (YValue) and
    /// image, and the name and image of the account it belongs to.
    /// </summary>
    public class MultipleCircleModel
    {
        public MultipleCircleModel(string name, string nameImage, string xValue, double yValue, string image)
        {
            Name = name;
            NameImage = nameImage;
            XValue = xValue;
            YValue = yValue;
            Image = image;
        }

        public string Name { get; set; }
        public string NameImage { get; set; }
        public string XValue { get; set; }
        public double YValue { get; set; }
        public string Image { get; set; }
    }
}
