// Stand-in for LibTessDotNet's Vec3 (the package is not served here): the vertex position that the
// game's tessellation declarations name.
namespace LibTessDotNet
{
    public struct Vec3
    {
        public float X;
        public float Y;
        public float Z;
    }
}
