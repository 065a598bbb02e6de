#!/bin/sh
# Printer stand-in: CUPS with a CUPS-PDF queue (Debian's cups and printer-driver-cups-pdf) in
# place of a real printer. Starts cupsd when it isn't running and makes the queue "PDF" the
# default printer; what is printed lands as PDF files in ~/PDF.
set -e
if ! lpstat -r 2>/dev/null | grep -qx 'scheduler is running'; then
    cupsd
    for i in 1 2 3 4 5 6 7 8 9 10; do
        lpstat -r 2>/dev/null | grep -qx 'scheduler is running' && break
        sleep 1
    done
fi
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
