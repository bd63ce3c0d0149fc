/*
 * Exposes three read-only button flags: Pressed, Released and Down.
 */
using UnityEngine;

public interface IButtonInfoSource {
    bool Pressed { get; }
    bool Released { get; }
    bool Down { get; }
}
