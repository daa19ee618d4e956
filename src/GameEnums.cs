// Enums shared by the menu and the levels.

// Same order as CarInfo and the car arrays, which it indexes.
public enum UseCar
{
    Pickup,
    Hummer,
    SUV
}

public enum CountryLanguage
{
    English,
    Chinese
}

// Length marks "no music".
public enum MusicEnum
{
    Menu,
    Length
}

// Member names are the clip names under Resources/Audio/Sound.
public enum SoundEnum
{
    Pass,
    Fail,
    Length
}

public enum ViewState
{
    FREE,
    CARIN,
    FORWARD,
    REAR,
    LEFT,
    RIGHT,
    TOP
}

public enum AutoMaticState
{
    NULL,
    Forword,
    Back
}

public enum PlayerControlMode
{
    BUTTONS
}

public enum PlayerControlDirection
{
    LEFT
}

public enum DragScreenDirection
{
    Horizontal,
    Vertical
}

public enum FingerDirection
{
    Left,
    Right,
    Up,
    Down
}

// Which screen MainScene opens on.
public enum ShowSceneUI
{
    MainScene,
    LevelSelect
}

public enum GameSceneState
{
    Playing,
    Pause,
    Pass,
    Fail
}

public enum ReliveShowCause
{
    FAILURE
}
