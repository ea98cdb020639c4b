// Stand-in for the Anti-Cheat Toolkit's obscured types (CodeStage.AntiCheat.ObscuredTypes), which
// no package registry serves: plain holders that convert to and from their value. Hiding the value
// in memory is a protection layer and is not rebuilt; the value is held as it is.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredBool
    {
        private bool value;

        public static implicit operator ObscuredBool (bool value) => new ObscuredBool { value = value };

        public static implicit operator bool (ObscuredBool obscured) => obscured.value;
    }

    public struct ObscuredInt
    {
        private int value;

        public static implicit operator ObscuredInt (int value) => new ObscuredInt { value = value };

        public static implicit operator int (ObscuredInt obscured) => obscured.value;
    }
}
