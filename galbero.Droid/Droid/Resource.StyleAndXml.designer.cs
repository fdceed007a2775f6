#pragma warning disable 1591

namespace galbero.Droid {
	
	
	/// <summary>
	/// Represents a compile-time constant reference to some resource or string. The constants contained in this class are actually strongly-typed pointers into the application's resource map.
	/// </summary>
	public partial class Resource {
		
		public partial class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7F070000
			public const int file_paths = 2131165184;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
