/*
 * A Xamarin.Forms effect that each platform resolves by string ID.
 */
using Xamarin.Forms;

namespace galbero.Effects
{
    public class BackgroundEntryEffect : RoutingEffect
    {
        /// <summary>
        /// The ID must equal the platform's resolution group name, a dot, then the exported effect
        /// name.
        /// </summary>
        public BackgroundEntryEffect() : base("MyCompany.BackgroundEffect")
        {
        }
    }
}
