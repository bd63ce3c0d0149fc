/*
 * Maps up to four XInput gamepads to named game actions that other code polls through static
 * lookups such as GetButtonDown("Player 1 Jump") or GetVector("Player 2 Move"). Each source object
 * registers itself with the host when constructed. Update then feeds every registered source the
 * current frame's state of its own pad, so edge flags compare this frame with the previous one.
 * GeneratePlayerControls builds one pad's "Player N " entries and can be called again to rebuild
 * them; GenerateMenuControls builds unprefixed entries that any of the four pads can drive.
 * UnityInputWrapper separately packs Unity Input Manager buttons and axes into a UnityPadState.
 */
using System.Collections.Generic;
using UnityEngine;
using Jurassic;
using Jurassic.Library;
using XInputDotNetPure;

public class InputSystem : MonoBehaviour
{
    /// <summary>
    /// Action name to combined button source. It is static so the static getters can read it
    /// without an instance, and it outlives this component. Per-player keys carry a "Player N "
    /// prefix; menu keys have none.
    /// </summary>
    private static Dictionary<string, IButtonInfoSource> buttons = new Dictionary<string, IButtonInfoSource>();
    /// <summary>
    /// Action name to combined stick source, keyed the same way; only "Move", "Drift" and "Aim" per
    /// player are added here.
    /// </summary>
    private static Dictionary<string, IAnalogStickInfoSource> sticks = new Dictionary<string, IAnalogStickInfoSource>();
    /// <summary>
    /// Every source built with this host, in construction order. Update walks this list once per
    /// frame.
    /// </summary>
    public List<XInputSource> XInputs = new List<XInputSource>();
    /// <summary>
    /// Sources created by each player's latest GeneratePlayerControls call, kept so a rebuild can
    /// take exactly those out of XInputs. Menu sources are never stored here.
    /// </summary>
    private Dictionary<PlayerIndex, List<XInputSource>> playerSources = new Dictionary<PlayerIndex, List<XInputSource>>();

    void Start()
    {
        // Without this, a scene change would destroy the component while the static tables still
        // held its sources, and those sources would stop being updated.
        DontDestroyOnLoad(this.gameObject);

        // Default layout for every pad: stick setup 1, a downward left-stick flick also dives,
        // sticks reach full output at 0.8 deflection, and A, B, X and Y are the four attacks.
        GeneratePlayerControls(PlayerIndex.One,   1, false, true,  false, false, false, false);
        GeneratePlayerControls(PlayerIndex.Two,   1, false, true,  false, false, false, false);
        GeneratePlayerControls(PlayerIndex.Three, 1, false, true,  false, false, false, false);
        GeneratePlayerControls(PlayerIndex.Four,  1, false, true,  false, false, false, false);

        // GenerateMenuControls adds its keys without removing them first, so a second run while
        // the static table still holds them throws ArgumentException.
        GenerateMenuControls();
    }

    void Update()
    {
        // Each pad is read once per frame, and that snapshot goes to every source of the same pad,
        // so all lists built from shared sources see the same values.
        GamePadState p1 = GamePad.GetState(PlayerIndex.One);
        GamePadState p2 = GamePad.GetState(PlayerIndex.Two);
        GamePadState p3 = GamePad.GetState(PlayerIndex.Three);
        GamePadState p4 = GamePad.GetState(PlayerIndex.Four);

        foreach (XInputSource x in XInputs)
        {
            // A source with any other index is skipped and keeps its last state.
            switch (x.Number)
            {
                case PlayerIndex.One:
                    x.Update(p1);
                    break;
                case PlayerIndex.Two:
                    x.Update(p2);
                    break;
                case PlayerIndex.Three:
                    x.Update(p3);
                    break;
                case PlayerIndex.Four:
                    x.Update(p4);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Like every getter here, this throws KeyNotFoundException for a name that was never
    /// registered.
    /// </summary>
    public static Vector2 GetVector(string name)
    {
        return sticks[name].Position;
    }

    /// <summary>
    /// Returns the entry's edge flag; for a single button this is true only on the frame it went
    /// from up to down.
    /// </summary>
    public static bool GetButtonDown(string name)
    {
        return buttons[name].Pressed;
    }

    /// <summary>
    /// The opposite edge: true on the frame the input went from down to up.
    /// </summary>
    public static bool GetButtonUp(string name)
    {
        return buttons[name].Released;
    }

    /// <summary>
    /// Level rather than edge: true on every frame the entry reports held.
    /// </summary>
    public static bool GetButton(string name)
    {
        return buttons[name].Down;
    }

    /// <summary>
    /// Each source constructor in these files calls this, so constructing a source with this host
    /// puts it on the per-frame update list. Only the rebuild step in GeneratePlayerControls takes
    /// sources off again.
    /// </summary>
    public void RegisterXButton(XInputSource xSource)
    {
        XInputs.Add(xSource);
    }

    /// <summary>
    /// Builds or rebuilds one pad's action entries. stickSetup 1 shares both sticks between Move
    /// and Aim with hold-to-disable switching, 2 moves with the left stick and aims with the right,
    /// and 3 swaps them. The tap flags add stick flicks to Jump or Dive. restrictSensitivity picks
    /// the cap-1 sticks over the 0.8-cap ones, and triggersAttack moves the attacks onto the
    /// bumpers and triggers.
    /// </summary>
    public void GeneratePlayerControls(PlayerIndex currentPlayer, int stickSetup, bool leftTapUp, bool leftTapDown, bool rightTapUp, bool rightTapDown, bool restrictSensitivity, bool triggersAttack)
    {
        // Drops the sources of this player's last build so that the replaced ones stop being
        // updated; the shared menu sources for the same pad stay.
        if (playerSources.ContainsKey(currentPlayer))
            foreach (XInputSource x in playerSources[currentPlayer])
                XInputs.Remove(x);
        // This is read after the old sources are removed, so everything constructed below lands at
        // or after this index, and the GetRange at the end captures this build.
        int firstSource = XInputs.Count;


        // An index outside the four cases leaves the prefix empty, which would point the removals
        // and additions below at the unprefixed menu keys.
        string playerPrefix = string.Empty;
        switch (currentPlayer)
        {
            case PlayerIndex.One:
                playerPrefix = "Player 1 ";
                break;
            case PlayerIndex.Two:
                playerPrefix = "Player 2 ";
                break;
            case PlayerIndex.Three:
                playerPrefix = "Player 3 ";
                break;
            case PlayerIndex.Four:
                playerPrefix = "Player 4 ";
                break;
            default:
                break;
        }

        // Dictionary.Remove returns false for a missing key, so these do nothing on the first
        // build. On a rebuild they clear the old entries, so the Add calls below do not throw on
        // duplicates.
        buttons.Remove(playerPrefix + "Attack 1");
        buttons.Remove(playerPrefix + "Attack 2");
        buttons.Remove(playerPrefix + "Attack 3");
        buttons.Remove(playerPrefix + "Attack 4");
        buttons.Remove(playerPrefix + "Dodge");
        buttons.Remove(playerPrefix + "Jump");
        buttons.Remove(playerPrefix + "Dive");
        buttons.Remove(playerPrefix + "Menu Up");
        buttons.Remove(playerPrefix + "Menu Down");
        buttons.Remove(playerPrefix + "Menu Left");
        buttons.Remove(playerPrefix + "Menu Right");
        buttons.Remove(playerPrefix + "Menu In");
        buttons.Remove(playerPrefix + "Menu Out");
        buttons.Remove(playerPrefix + "Start");
        buttons.Remove(playerPrefix + "Back");

        // Stick entries are re-added below only for setups 1 to 3.
        sticks.Remove(playerPrefix + "Move");
        sticks.Remove(playerPrefix + "Drift");
        sticks.Remove(playerPrefix + "Aim");


        // The triggers act as buttons that are down once the axis reaches 0.5. Without
        // triggersAttack they also serve as the disable switches for the stick groups below.
        XInputFlickInfoSource TriggerLeft = new XInputFlickInfoSource(this, currentPlayer, "LeftTrigger", 0.5f);
        XInputFlickInfoSource TriggerRight = new XInputFlickInfoSource(this, currentPlayer, "RightTrigger", 0.5f);

        // A stick axis counts as a flick only past 0.9. Negative thresholds watch the down and
        // left directions, where the axis must be at or below -0.9.
        float flickThreshold = 0.9f;

        XInputFlickInfoSource LeftUp = new XInputFlickInfoSource(this, currentPlayer, "LeftVertical", flickThreshold);
        XInputFlickInfoSource LeftDown = new XInputFlickInfoSource(this, currentPlayer, "LeftVertical", -flickThreshold);
        XInputFlickInfoSource LeftLeft = new XInputFlickInfoSource(this, currentPlayer, "LeftHorizontal", -flickThreshold);
        XInputFlickInfoSource LeftRight = new XInputFlickInfoSource(this, currentPlayer, "LeftHorizontal", flickThreshold);
        XInputFlickInfoSource RightUp = new XInputFlickInfoSource(this, currentPlayer, "RightVertical", flickThreshold);
        XInputFlickInfoSource RightDown = new XInputFlickInfoSource(this, currentPlayer, "RightVertical", -flickThreshold);
        XInputFlickInfoSource RightLeft = new XInputFlickInfoSource(this, currentPlayer, "RightHorizontal", -flickThreshold);
        XInputFlickInfoSource RightRight = new XInputFlickInfoSource(this, currentPlayer, "RightHorizontal", flickThreshold);

        // There is one instance per physical button, shared by every list that uses it, so each
        // button is updated only once per frame.
        XInputButtonInfoSource DPadUp = new XInputButtonInfoSource(this, currentPlayer, "Up");
        XInputButtonInfoSource DPadDown = new XInputButtonInfoSource(this, currentPlayer, "Down");
        XInputButtonInfoSource DPadLeft = new XInputButtonInfoSource(this, currentPlayer, "Left");
        XInputButtonInfoSource DPadRight = new XInputButtonInfoSource(this, currentPlayer, "Right");

        XInputButtonInfoSource BtnA = new XInputButtonInfoSource(this, currentPlayer, "A");
        XInputButtonInfoSource BtnB = new XInputButtonInfoSource(this, currentPlayer, "B");
        XInputButtonInfoSource BtnX = new XInputButtonInfoSource(this, currentPlayer, "X");
        XInputButtonInfoSource BtnY = new XInputButtonInfoSource(this, currentPlayer, "Y");

        XInputButtonInfoSource BtnLeft = new XInputButtonInfoSource(this, currentPlayer, "LeftBumper");
        XInputButtonInfoSource BtnRight = new XInputButtonInfoSource(this, currentPlayer, "RightBumper");

        XInputButtonInfoSource BtnStart = new XInputButtonInfoSource(this, currentPlayer, "Start");
        XInputButtonInfoSource BtnBack = new XInputButtonInfoSource(this, currentPlayer, "Back");

        XInputButtonInfoSource BtnThumbL = new XInputButtonInfoSource(this, currentPlayer, "LeftStick");
        XInputButtonInfoSource BtnThumbR = new XInputButtonInfoSource(this, currentPlayer, "RightStick");

        // Worked example for a raw stick length of 0.45: with cap 0.8 the output length is (0.45 -
        // 0.1) / 0.7 = 0.5, and with cap 1 it is 0.35 / 0.9 ≈ 0.39. A length at or below 0.1 gives
        // zero.
        float deadZone = 0.1f;
        float moveCap = 0.8f;

        // These plain sticks have no disable button and are used by stick setups 2 and 3.
        XInputAnalogStickInfoSource LeftStickFull = new XInputAnalogStickInfoSource(this, currentPlayer, null, "Left", deadZone, 1f);
        XInputAnalogStickInfoSource LeftStick = new XInputAnalogStickInfoSource(this, currentPlayer, null, "Left", deadZone, moveCap);
        XInputAnalogStickInfoSource RightStickFull = new XInputAnalogStickInfoSource(this, currentPlayer, null, "Right", deadZone, 1f);
        XInputAnalogStickInfoSource RightStick = new XInputAnalogStickInfoSource(this, currentPlayer, null, "Right", deadZone, moveCap);
        // The d-pad is read as a stick. The full version feeds Drift and the horizontal-only
        // version feeds Move in setups 2 and 3.
        XInputButtonsAsStickInfoSource DPad = new XInputButtonsAsStickInfoSource(this, currentPlayer, null, "Up", "Down", "Left", "Right");
        XInputButtonsAsStickInfoSource DPadHorizontal = new XInputButtonsAsStickInfoSource(this, currentPlayer, null, string.Empty, string.Empty, "Left", "Right");


        // The "a" group reads zero while its disabler is held: X with triggersAttack, otherwise
        // the left trigger. Only stick setup 1 uses these.
        XInputAnalogStickInfoSource LeftSticka = new XInputAnalogStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnX : TriggerLeft, "Left", deadZone, 1f);
        XInputAnalogStickInfoSource LeftSticka2 = new XInputAnalogStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnX : TriggerLeft, "Left", deadZone, moveCap);
        XInputAnalogStickInfoSource RightSticka = new XInputAnalogStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnX : TriggerLeft, "Right", deadZone, 1f);
        XInputAnalogStickInfoSource RightSticka2 = new XInputAnalogStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnX : TriggerLeft, "Right", deadZone, moveCap);
        XInputButtonsAsStickInfoSource DPada = new XInputButtonsAsStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnX : TriggerLeft, "Up", "Down", "Left", "Right");
        XInputButtonsAsStickInfoSource DPad2 = new XInputButtonsAsStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnX : TriggerLeft, string.Empty, string.Empty, "Left", "Right");

        // The "b" group is zeroed by Y, or by the right trigger without triggersAttack.
        XInputAnalogStickInfoSource LeftStickb = new XInputAnalogStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnY : TriggerRight, "Left", deadZone, 1f);
        XInputAnalogStickInfoSource LeftStickb2 = new XInputAnalogStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnY : TriggerRight, "Left", deadZone, moveCap);
        XInputAnalogStickInfoSource RightStickb = new XInputAnalogStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnY : TriggerRight, "Right", deadZone, 1f);
        XInputAnalogStickInfoSource RightStickb2 = new XInputAnalogStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnY : TriggerRight, "Right", deadZone, moveCap);
        XInputButtonsAsStickInfoSource DPadb = new XInputButtonsAsStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnY : TriggerRight, "Up", "Down", "Left", "Right");
        XInputButtonsAsStickInfoSource DPad2b = new XInputButtonsAsStickInfoSource(this, currentPlayer, (triggersAttack) ? (IButtonInfoSource)BtnY : TriggerRight, string.Empty, string.Empty, "Left", "Right");

        // In each direction, per-player menu navigation accepts a flick of either stick or the
        // d-pad.
        buttons.Add(playerPrefix + "Menu Up", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { LeftUp, RightUp, DPadUp }));
        buttons.Add(playerPrefix + "Menu Down", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { LeftDown, RightDown, DPadDown }));
        buttons.Add(playerPrefix + "Menu Left", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { LeftLeft, RightLeft, DPadLeft }));
        buttons.Add(playerPrefix + "Menu Right", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { LeftRight, RightRight, DPadRight }));
        buttons.Add(playerPrefix + "Menu In", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnA }));
        buttons.Add(playerPrefix + "Menu Out", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnB }));
        buttons.Add(playerPrefix + "Start", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnStart }));
        buttons.Add(playerPrefix + "Back", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnBack }));
        
        // With triggersAttack the attacks sit on the bumpers and triggers, which frees A and B for
        // Jump and Dodge below. Otherwise A, B, X and Y attack and the bumpers take Jump and
        // Dodge.
        if (triggersAttack)
        {
            buttons.Add(playerPrefix + "Attack 1", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnLeft }));
            buttons.Add(playerPrefix + "Attack 2", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnRight }));
            buttons.Add(playerPrefix + "Attack 3", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { TriggerLeft }));
            buttons.Add(playerPrefix + "Attack 4", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { TriggerRight }));
        }
        else
        {
            buttons.Add(playerPrefix + "Attack 1", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnA }));
            buttons.Add(playerPrefix + "Attack 2", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnB }));
            buttons.Add(playerPrefix + "Attack 3", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnX }));
            buttons.Add(playerPrefix + "Attack 4", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnY }));
        }

        // A disabled tap option leaves a null slot in the array instead of shrinking it. In the
        // face-button layout, X is also Attack 3, so one press reports both actions.
        buttons.Add(playerPrefix + "Jump", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { DPadUp, BtnX, (triggersAttack) ? BtnA : BtnRight, (leftTapUp) ? LeftUp : null, (rightTapUp) ? RightUp : null }));
        // Likewise, in the face-button layout Y feeds both Dodge and Attack 4.
        buttons.Add(playerPrefix + "Dodge", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { BtnY, (triggersAttack) ? BtnB : BtnLeft }));
        buttons.Add(playerPrefix + "Dive", new XInputButtonListInfoSource(this, currentPlayer, new IButtonInfoSource[] { DPadDown, (leftTapDown) ? LeftDown : null, (rightTapDown) ? RightDown : null }));
        
        // Case 1 trace: holding the "b" disabler zeroes DPad2b and the left stick in Move and the
        // right stick in Aim, so the right stick moves while the left stick and d-pad aim. Holding
        // the "a" disabler does the reverse. With neither held, both sticks feed Move, Drift and
        // Aim.
        switch (stickSetup)
        {      
            case 1:
                sticks.Add(playerPrefix + "Move", new XInputStickListInfoSource(this, currentPlayer, true, new IAnalogStickInfoSource[] { DPad2b, (restrictSensitivity) ? LeftStickb : LeftStickb2, (restrictSensitivity) ? RightSticka : RightSticka2 }));
                sticks.Add(playerPrefix + "Drift", new XInputStickListInfoSource(this, currentPlayer, true, new IAnalogStickInfoSource[] { DPadb, (restrictSensitivity) ? LeftStickb : LeftStickb2, (restrictSensitivity) ? RightSticka : RightSticka2 }));
                sticks.Add(playerPrefix + "Aim", new XInputStickListInfoSource(this, currentPlayer, true, new IAnalogStickInfoSource[] { (restrictSensitivity) ? RightStickb : RightStickb2, (restrictSensitivity) ? LeftSticka : LeftSticka2, DPada }));
                break;
            case 2:
                sticks.Add(playerPrefix + "Move", new XInputStickListInfoSource(this, currentPlayer, true, new IAnalogStickInfoSource[] { DPadHorizontal, (restrictSensitivity) ? LeftStickFull : LeftStick }));
                sticks.Add(playerPrefix + "Drift", new XInputStickListInfoSource(this, currentPlayer, true, new IAnalogStickInfoSource[] { DPad, (restrictSensitivity) ? LeftStickFull : LeftStick }));
                sticks.Add(playerPrefix + "Aim", new XInputStickListInfoSource(this, currentPlayer, true, new IAnalogStickInfoSource[] { (restrictSensitivity) ? RightStickFull : RightStick }));
                break;
            case 3:
                sticks.Add(playerPrefix + "Move", new XInputStickListInfoSource(this, currentPlayer, true, new IAnalogStickInfoSource[] { DPadHorizontal, (restrictSensitivity) ? RightStickFull : RightStick }));
                sticks.Add(playerPrefix + "Drift", new XInputStickListInfoSource(this, currentPlayer, true, new IAnalogStickInfoSource[] { DPad, (restrictSensitivity) ? RightStickFull : RightStick }));
                sticks.Add(playerPrefix + "Aim", new XInputStickListInfoSource(this, currentPlayer, true, new IAnalogStickInfoSource[] { (restrictSensitivity) ? LeftStickFull : LeftStick }));
                break;
            // Any other setup registers no sticks for this player, so GetVector on its Move, Drift
            // or Aim throws.
            default:
                break;
        }
        // GetRange copies the range so the next rebuild can remove exactly these sources. The
        // range includes the unused variants built above, which are still updated every frame.
        playerSources[currentPlayer] = XInputs.GetRange(firstSource, XInputs.Count - firstSource);
    }

    /// <summary>
    /// Builds unprefixed menu actions that any pad can drive: each direction merges 12 sources
    /// (left flick, right flick and d-pad on four pads), and each button merges four. None of these
    /// go into playerSources, so player rebuilds leave them registered.
    /// </summary>
    public void GenerateMenuControls()
    {
        float flickThreshold = 0.9f;
        PlayerIndex currentPlayer = PlayerIndex.One;

        XInputFlickInfoSource LeftUp1 = new XInputFlickInfoSource(this, currentPlayer, "LeftVertical", flickThreshold);
        XInputFlickInfoSource LeftDown1 = new XInputFlickInfoSource(this, currentPlayer, "LeftVertical", -flickThreshold);
        XInputFlickInfoSource LeftLeft1 = new XInputFlickInfoSource(this, currentPlayer, "LeftHorizontal", -flickThreshold);
        XInputFlickInfoSource LeftRight1 = new XInputFlickInfoSource(this, currentPlayer, "LeftHorizontal", flickThreshold);
        XInputFlickInfoSource RightUp1 = new XInputFlickInfoSource(this, currentPlayer, "RightVertical", flickThreshold);
        XInputFlickInfoSource RightDown1 = new XInputFlickInfoSource(this, currentPlayer, "RightVertical", -flickThreshold);
        XInputFlickInfoSource RightLeft1 = new XInputFlickInfoSource(this, currentPlayer, "RightHorizontal", -flickThreshold);
        XInputFlickInfoSource RightRight1 = new XInputFlickInfoSource(this, currentPlayer, "RightHorizontal", flickThreshold);

        XInputButtonInfoSource DPadUp1 = new XInputButtonInfoSource(this, currentPlayer, "Up");
        XInputButtonInfoSource DPadDown1 = new XInputButtonInfoSource(this, currentPlayer, "Down");
        XInputButtonInfoSource DPadLeft1 = new XInputButtonInfoSource(this, currentPlayer, "Left");
        XInputButtonInfoSource DPadRight1 = new XInputButtonInfoSource(this, currentPlayer, "Right");

        XInputButtonInfoSource BtnIn1 = new XInputButtonInfoSource(this, currentPlayer, "A");
        XInputButtonInfoSource BtnOut1 = new XInputButtonInfoSource(this, currentPlayer, "B");

        XInputButtonInfoSource BtnStart1 = new XInputButtonInfoSource(this, currentPlayer, "Start");
        XInputButtonInfoSource BtnBack1 = new XInputButtonInfoSource(this, currentPlayer, "Back");


        // Reassigning this before each block makes the same constructor calls target pads Two,
        // Three and Four in turn.
        currentPlayer = PlayerIndex.Two;

        XInputFlickInfoSource LeftUp2 = new XInputFlickInfoSource(this, currentPlayer, "LeftVertical", flickThreshold);
        XInputFlickInfoSource LeftDown2 = new XInputFlickInfoSource(this, currentPlayer, "LeftVertical", -flickThreshold);
        XInputFlickInfoSource LeftLeft2 = new XInputFlickInfoSource(this, currentPlayer, "LeftHorizontal", -flickThreshold);
        XInputFlickInfoSource LeftRight2 = new XInputFlickInfoSource(this, currentPlayer, "LeftHorizontal", flickThreshold);
        XInputFlickInfoSource RightUp2 = new XInputFlickInfoSource(this, currentPlayer, "RightVertical", flickThreshold);
        XInputFlickInfoSource RightDown2 = new XInputFlickInfoSource(this, currentPlayer, "RightVertical", -flickThreshold);
        XInputFlickInfoSource RightLeft2 = new XInputFlickInfoSource(this, currentPlayer, "RightHorizontal", -flickThreshold);
        XInputFlickInfoSource RightRight2 = new XInputFlickInfoSource(this, currentPlayer, "RightHorizontal", flickThreshold);

        XInputButtonInfoSource DPadUp2 = new XInputButtonInfoSource(this, currentPlayer, "Up");
        XInputButtonInfoSource DPadDown2 = new XInputButtonInfoSource(this, currentPlayer, "Down");
        XInputButtonInfoSource DPadLeft2 = new XInputButtonInfoSource(this, currentPlayer, "Left");
        XInputButtonInfoSource DPadRight2 = new XInputButtonInfoSource(this, currentPlayer, "Right");

        XInputButtonInfoSource BtnIn2 = new XInputButtonInfoSource(this, currentPlayer, "A");
        XInputButtonInfoSource BtnOut2 = new XInputButtonInfoSource(this, currentPlayer, "B");

        XInputButtonInfoSource BtnStart2 = new XInputButtonInfoSource(this, currentPlayer, "Start");
        XInputButtonInfoSource BtnBack2 = new XInputButtonInfoSource(this, currentPlayer, "Back");

        currentPlayer = PlayerIndex.Three;

        XInputFlickInfoSource LeftUp3 = new XInputFlickInfoSource(this, currentPlayer, "LeftVertical", flickThreshold);
        XInputFlickInfoSource LeftDown3 = new XInputFlickInfoSource(this, currentPlayer, "LeftVertical", -flickThreshold);
        XInputFlickInfoSource LeftLeft3 = new XInputFlickInfoSource(this, currentPlayer, "LeftHorizontal", -flickThreshold);
        XInputFlickInfoSource LeftRight3 = new XInputFlickInfoSource(this, currentPlayer, "LeftHorizontal", flickThreshold);
        XInputFlickInfoSource RightUp3 = new XInputFlickInfoSource(this, currentPlayer, "RightVertical", flickThreshold);
        XInputFlickInfoSource RightDown3 = new XInputFlickInfoSource(this, currentPlayer, "RightVertical", -flickThreshold);
        XInputFlickInfoSource RightLeft3 = new XInputFlickInfoSource(this, currentPlayer, "RightHorizontal", -flickThreshold);
        XInputFlickInfoSource RightRight3 = new XInputFlickInfoSource(this, currentPlayer, "RightHorizontal", flickThreshold);

        XInputButtonInfoSource DPadUp3 = new XInputButtonInfoSource(this, currentPlayer, "Up");
        XInputButtonInfoSource DPadDown3 = new XInputButtonInfoSource(this, currentPlayer, "Down");
        XInputButtonInfoSource DPadLeft3 = new XInputButtonInfoSource(this, currentPlayer, "Left");
        XInputButtonInfoSource DPadRight3 = new XInputButtonInfoSource(this, currentPlayer, "Right");

        XInputButtonInfoSource BtnIn3 = new XInputButtonInfoSource(this, currentPlayer, "A");
        XInputButtonInfoSource BtnOut3 = new XInputButtonInfoSource(this, currentPlayer, "B");

        XInputButtonInfoSource BtnStart3 = new XInputButtonInfoSource(this, currentPlayer, "Start");
        XInputButtonInfoSource BtnBack3 = new XInputButtonInfoSource(this, currentPlayer, "Back");

        currentPlayer = PlayerIndex.Four;

        XInputFlickInfoSource LeftUp4 = new XInputFlickInfoSource(this, currentPlayer, "LeftVertical", flickThreshold);
        XInputFlickInfoSource LeftDown4 = new XInputFlickInfoSource(this, currentPlayer, "LeftVertical", -flickThreshold);
        XInputFlickInfoSource LeftLeft4 = new XInputFlickInfoSource(this, currentPlayer, "LeftHorizontal", -flickThreshold);
        XInputFlickInfoSource LeftRight4 = new XInputFlickInfoSource(this, currentPlayer, "LeftHorizontal", flickThreshold);
        XInputFlickInfoSource RightUp4 = new XInputFlickInfoSource(this, currentPlayer, "RightVertical", flickThreshold);
        XInputFlickInfoSource RightDown4 = new XInputFlickInfoSource(this, currentPlayer, "RightVertical", -flickThreshold);
        XInputFlickInfoSource RightLeft4 = new XInputFlickInfoSource(this, currentPlayer, "RightHorizontal", -flickThreshold);
        XInputFlickInfoSource RightRight4 = new XInputFlickInfoSource(this, currentPlayer, "RightHorizontal", flickThreshold);

        XInputButtonInfoSource DPadUp4 = new XInputButtonInfoSource(this, currentPlayer, "Up");
        XInputButtonInfoSource DPadDown4 = new XInputButtonInfoSource(this, currentPlayer, "Down");
        XInputButtonInfoSource DPadLeft4 = new XInputButtonInfoSource(this, currentPlayer, "Left");
        XInputButtonInfoSource DPadRight4 = new XInputButtonInfoSource(this, currentPlayer, "Right");

        XInputButtonInfoSource BtnIn4 = new XInputButtonInfoSource(this, currentPlayer, "A");
        XInputButtonInfoSource BtnOut4 = new XInputButtonInfoSource(this, currentPlayer, "B");

        XInputButtonInfoSource BtnStart4 = new XInputButtonInfoSource(this, currentPlayer, "Start");
        XInputButtonInfoSource BtnBack4 = new XInputButtonInfoSource(this, currentPlayer, "Back");

        // The list is given PlayerIndex.One, while its members read all four pads.
        buttons.Add("Menu Up", new XInputButtonListInfoSource(this, PlayerIndex.One, new IButtonInfoSource[] { LeftUp1, LeftUp2, LeftUp3, LeftUp4, RightUp1, RightUp2, RightUp3, RightUp4, DPadUp1, DPadUp2, DPadUp3, DPadUp4 }));
        buttons.Add("Menu Down", new XInputButtonListInfoSource(this, PlayerIndex.One, new IButtonInfoSource[] { LeftDown1, LeftDown2, LeftDown3, LeftDown4, RightDown1, RightDown2, RightDown3, RightDown4, DPadDown1, DPadDown2, DPadDown3, DPadDown4 }));
        buttons.Add("Menu Left", new XInputButtonListInfoSource(this, PlayerIndex.One, new IButtonInfoSource[] { LeftLeft1, LeftLeft2, LeftLeft3, LeftLeft4, RightLeft1, RightLeft2, RightLeft3, RightLeft4, DPadLeft1, DPadLeft2, DPadLeft3, DPadLeft4 }));
        buttons.Add("Menu Right", new XInputButtonListInfoSource(this, PlayerIndex.One, new IButtonInfoSource[] { LeftRight1, LeftRight2, LeftRight3, LeftRight4, RightRight1, RightRight2, RightRight3, RightRight4, DPadRight1, DPadRight2, DPadRight3, DPadRight4 }));
        buttons.Add("Menu In", new XInputButtonListInfoSource(this, PlayerIndex.One, new IButtonInfoSource[] { BtnIn1, BtnIn2, BtnIn3, BtnIn4 }));
        buttons.Add("Menu Out", new XInputButtonListInfoSource(this, PlayerIndex.One, new IButtonInfoSource[] { BtnOut1, BtnOut2, BtnOut3, BtnOut4 }));
        buttons.Add("Start", new XInputButtonListInfoSource(this, PlayerIndex.One, new IButtonInfoSource[] { BtnStart1, BtnStart2, BtnStart3, BtnStart4 }));
        buttons.Add("Back", new XInputButtonListInfoSource(this, PlayerIndex.One, new IButtonInfoSource[] { BtnBack1, BtnBack2, BtnBack3, BtnBack4 }));
    }
}


/// <summary>
/// Reads Unity Input Manager buttons and axes named with the given prefix into the same fields an
/// XInput pad would fill.
/// </summary>
public class UnityInputWrapper
{
    public static UnityPadState GetPadState(string playerPrefix)
    {
        UnityPadState pad = new UnityPadState();
        // Action names map back to pad fields: the attacks to A, B, X and Y, Dodge and Jump to the
        // bumpers, and Root to the left stick click. Input.GetButton throws ArgumentException for
        // a name not defined in the Input Manager.
        pad.a = Input.GetButton(playerPrefix + "Attack 1");
        pad.b = Input.GetButton(playerPrefix + "Attack 2");
        pad.x = Input.GetButton(playerPrefix + "Attack 3");
        pad.y = Input.GetButton(playerPrefix + "Attack 4");
        pad.leftBumper = Input.GetButton(playerPrefix + "Dodge");
        pad.rightBumper = Input.GetButton(playerPrefix + "Jump");
        pad.leftClick = Input.GetButton(playerPrefix + "Root");
        // Inputs with no Unity counterpart here are fixed at false or zero.
        pad.rightClick = false;
        pad.start = Input.GetButton(playerPrefix + "Start");
        pad.back = Input.GetButton(playerPrefix + "Back");
        pad.leftHorizontal = Input.GetAxis(playerPrefix + "Horizontal");
        pad.leftVertical = Input.GetAxis(playerPrefix + "Vertical");
        pad.rightHorizontal = 0f;
        pad.rightVertical = 0f;
        pad.leftTrigger = 0f;
        // One shared axis drives the right trigger through its absolute value, so -0.6 and 0.6
        // both read as 0.6.
        pad.rightTrigger = Mathf.Abs(Input.GetAxis(playerPrefix + "Triggers"));
        return pad;
    }
}
