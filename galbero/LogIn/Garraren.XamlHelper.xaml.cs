/*
 * Declares a nested helper inside the Garraren content page that holds an object array and a
 * reference back to a page.
 */
namespace galbero.LogIn {
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.Xaml;
    
    
    public partial class Garraren : global::Xamarin.Forms.ContentPage {
        
        private sealed partial class nm {
            
            internal object[] parentValues;
            
            /// <summary>
            /// Starts as null until assigned outside the empty constructor.
            /// </summary>
            internal Garraren root;
            
            public nm() {
            }
        }
    }
}
