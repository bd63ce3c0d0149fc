/*
 * Declares a read-only source of an analog stick's two-axis position.
 */
using UnityEngine;

public interface IAnalogStickInfoSource {
	Vector2 Position { get; }
}
