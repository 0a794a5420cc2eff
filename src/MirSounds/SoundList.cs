// There is no sound device and no sound files: controls keep their Sound, and nothing plays.
namespace Client.MirSounds
{
    public enum SoundList
    {
        None,
        ButtonA
    }
}
