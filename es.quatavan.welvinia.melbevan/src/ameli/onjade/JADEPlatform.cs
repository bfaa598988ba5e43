/*
 * A JADE platform whose one specialisation is building a PlatformSynchronizer bound to itself. Its
 * parameterless constructor supplies a default JADEService.
 */
using System.Runtime.CompilerServices;
namespace es.quatavan.welvinia.melbevan.ameli.onjade {
	public class JADEPlatform : DefaultJADEPlatform {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JADEPlatform(JADEService service)
			: base(service) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JADEPlatform()
			: this(new JADEService()) {
		}

		protected internal override object buildSynchronizer() {
			return new PlatformSynchronizer(this);
		}
	}
}
