#!/bin/sh
# Stand-in for the program that Misc.xml's exePath names, which ExeLauncher starts as the game quits. That
# program is not part of these scripts and can't be had here; this one only prints that it ran.
echo "Launcher stand-in ran."
