#!/usr/bin/env python3
"""Stand-in for the BrisaLix licence server, for runs and tests on this machine.

It refuses every request, whatever it is sent: the licence check (GET {LicenseApiUrl}/{machineId})
and the licence application (POST {LicenseApiUrl}) both get 403 Forbidden, other methods 501. No key
is valid here.
Usage: python3 stubs/license_server.py [port]   (default 5080, the port in src/App.config)
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class RefusingHandler(BaseHTTPRequestHandler):
    def refuse(self):
        self.rfile.read(int(self.headers.get('Content-Length') or 0))
        self.send_response(403)
        self.send_header('Content-Length', '0')
        self.end_headers()

    do_GET = do_POST = refuse


port = int(sys.argv[1]) if len(sys.argv) > 1 else 5080
HTTPServer(('127.0.0.1', port), RefusingHandler).serve_forever()
