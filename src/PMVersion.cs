/*
 * Holds the version and development flag as compile-time constants, copied into callers.
 */
using System;

public class PMVersion
{
    public const string Version = "2.69.1";
    public const bool IsDevelopment = true;
}
