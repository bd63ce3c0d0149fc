/*
 * Exposes a script constructor named Vector whose shared prototype carries Reset; new Vector(x, y,
 * z) runs Construct and returns an instance holding x, y and z.
 */
using Jurassic;
using Jurassic.Library;

public class jsVectorConstructor : ClrFunction
{
    public jsVectorConstructor(ScriptEngine engine)
        : base(engine.Function.InstancePrototype, "Vector",
          new jsVectorInstance(engine.Object.InstancePrototype))
    {
    }

    [JSConstructorFunction]
    public jsVectorInstance Construct(double x, double y, double z)
    {
        return new jsVectorInstance(this.InstancePrototype, x, y, z);
    }
}
