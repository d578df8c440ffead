/*
 * Unity layer numbers as int constants, not bit masks. The values 0 to 7 name Unity's first eight
 * slots, and 26 to 31 name the last six. To build a LayerMask, shift the value: 1 << Layers.WATER
 * gives 16.
 */
using System;

namespace IxlaVel.Gaming.Engine
{
    [Serializable]
    public static class Layers
    {
        public const int DEFAULT = 0x0;        //Default
        public const int TRANSPARANT_FX = 0x1;     //TransparantFX
        public const int IGNORE_RAY_CAST = 0x2;    //IgnoreRayCast
        public const int RESEVERD1 = 0x3;
        public const int WATER = 0x4;    //Water
        public const int RESEVERD2 = 0x5;
        public const int RESEVERD3 = 0x6;
        public const int RESEVERD4 = 0x7;

        public const int TWO_D_MAP_OBJECT = 0x1A;
        public const int THREE_D_OBJECT = 0x1B;
        public const int TWO_D_OBJECT = 0x1C;
        public const int MESSAGAE_BOX = 0x1D;
        public const int SHARING = 0x1E;
        public const int PROFILE_UI = 0x1F;
    }
}
