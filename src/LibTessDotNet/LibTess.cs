/*
 * Shared types for the LibTessDotNet tessellator: winding rules, output element kinds, contour
 * orientations, and input vertices that carry user data. It also defines the callback that builds
 * data for new vertices from float weights.
 */
using System;

using REAL = System.Single;

namespace LibTessDotNet
{
    public enum WindingRule
    {
        EvenOdd, NonZero, Positive, Negative, AbsGeqTwo
    }

    public enum ElementType
    {
        Polygons, ConnectedPolygons, BoundaryContours
    }

    public struct ContourVertex
    {
        public Vec3 Position;
        public object Data;
    }

    public enum ContourOrientation
    {
        Original, Clockwise, CounterClockwise
    }

    public delegate object CombineCallback(Vec3 position, object[] data, REAL[] weights);
}
