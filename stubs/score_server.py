#!/usr/bin/env python3
"""Stand-in for the game's score server (scores.example), which is outside this project.

Listens on 127.0.0.1 (port: first argument, default 8080). Each POST to /api/highscore is
recorded as one JSON line of its fields on stdout and answered with "OK". The game reaches it as
its HTTP proxy: http_proxy=http://127.0.0.1:8080 mono RalvaNex.exe
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import unquote_plus, urlsplit

# The game posts one form value: "=key|name|score|ruleset|version|seed".
FIELDS = ("key", "name", "score", "ruleset", "version", "seed")


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        if urlsplit(self.path).path != "/api/highscore":
            return self.send_error(404)
        print(json.dumps(dict(zip(FIELDS, unquote_plus(body.partition("=")[2]).split("|")))), flush=True)
        self.send_response(200)
        self.send_header("Content-Length", "2")
        self.end_headers()
        self.wfile.write(b"OK")


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8080), Handler).serve_forever()
