/*
 * Holds a pair of UTC bounds; only this assembly can set them.
 */
using System;

public class DatesFromAndUntilContainer
{
    public DateTime FromUtc { get; internal set; }
    public DateTime UntilUtc { get; internal set; }
}
