/*
 * The one-argument constructor builds the prototype and attaches Reset; the three-value one only
 * sets x, y and z and reaches Reset through that prototype.
 */
using Jurassic.Library;

public class jsVectorInstance : ObjectInstance {
	public jsVectorInstance (ObjectInstance prototype) : base(prototype) {
		this.PopulateFunctions();
	}
	
	public jsVectorInstance (ObjectInstance prototype, double x, double y, double z) : base(prototype) {
		this.SetPropertyValue("x", x, true);
		this.SetPropertyValue("y", y, true);
		this.SetPropertyValue("z", z, true);
	}
	
	[JSFunction]
	public void Reset() {
		this.SetPropertyValue("x", 0, true);
		this.SetPropertyValue("y", 0, true);
		this.SetPropertyValue("z", 0, true);
	}
}
