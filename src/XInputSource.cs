/*
 * Declares a pad consumer that can be fed by either XInputDotNet or Unity pad state, and that
 * reports its player index.
 */
using XInputDotNetPure;

public interface XInputSource {
	void Update(GamePadState padState);
	void Update(UnityPadState padState);
	PlayerIndex Number { get; }
}
