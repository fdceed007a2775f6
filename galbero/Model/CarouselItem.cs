/*
 * A plain carousel entry that holds three text values.
 */
namespace galbero.Model
{
    public class CarouselItem
    {
        public string Titulo { get; set; }
        public string Detalhe { get; set; }
        public string Imagem { get; set; }
    }
}
