#!/bin/sh
# Stand-in for the web browser, which is outside this project. Mono opens "http://scores.example"
# by running the file that the URL names, relative to the working directory, so the build copies
# this script beside RalvaNex.exe as "http:/scores.example". It shows no page: it only notes the
# address it was asked to open in $HOME/browser.log.
echo "http:${0##*http:}" >> "$HOME/browser.log"
