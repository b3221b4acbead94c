#!/usr/bin/env python3
"""Stand-in for every web host that the Serienjunkies Linkgrabber talks to, all on 127.0.0.1.

- An HTTP proxy (--proxy): GET and HEAD of any absolute URL are answered from the file
  SITE/<host>/<path> (percent-decoded, repeated slashes taken as one); a folder is answered by its
  index.html, anything else with 404. This plays serienjunkies.org, www.wunschliste.de and the
  update server.
- pyLoad's web API (--pyload): POST /api/login with username and password answers a new session
  id as a JSON string, or false; GET /api/addPackage with name, links and dest answers the new
  package's id when the cookie beaker.session.id holds a session id given out, else 403.
- JDownloader's Click'n'Load (--jd): POST /flash/add with source and urls answers "success".

It prints each request and its status, and each package or link it receives, to standard output.
Usage: sites.py SITE [--proxy PORT] [--pyload PORT] [--jd PORT] [--user NAME] [--password WORD]
"""
import argparse
import itertools
import json
import mimetypes
import os
import re
import secrets
import threading
from http.cookies import SimpleCookie
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit


def log(*parts):
    print(*parts, flush=True)


class Handler(BaseHTTPRequestHandler):
    def log_message(self, *args):
        pass

    def answer(self, status, body=b"", content_type="text/plain; charset=utf-8"):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def form(self):
        length = int(self.headers.get("Content-Length", 0))
        return {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode("utf-8")).items()}


class Sites(Handler):
    def do_GET(self):
        url = urlsplit(self.path)
        path = re.sub("/+", "/", unquote(url.path)).lstrip("/")
        file = os.path.join(args.site, url.hostname or "", path)
        if os.path.isdir(file):
            file = os.path.join(file, "index.html")
        status, body = 404, b"Not Found"
        if os.path.isfile(file):
            with open(file, "rb") as f:
                status, body = 200, f.read()
        log(self.command, self.path, status)
        content_type = mimetypes.guess_type(file)[0] or "text/html"
        if content_type.startswith("text/"):
            content_type += "; charset=utf-8"
        self.answer(status, body, content_type)

    do_HEAD = do_GET


class PyLoad(Handler):
    sessions = set()
    package_ids = itertools.count(1)

    def do_POST(self):
        if self.path != "/api/login":
            return self.answer(404)
        fields = self.form()
        session = None
        if fields.get("username") == args.user and fields.get("password") == args.password:
            session = secrets.token_hex(16)
            self.sessions.add(session)
        log("pyLoad login", fields.get("username"), "accepted" if session else "refused")
        self.answer(200, json.dumps(session or False).encode(), "application/json")

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != "/api/addPackage":
            return self.answer(404)
        cookie = SimpleCookie(self.headers.get("Cookie", ""))
        session = cookie["beaker.session.id"].value if "beaker.session.id" in cookie else None
        if session not in self.sessions:
            log("pyLoad addPackage refused: no valid session")
            return self.answer(403, b"Forbidden")
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        package_id = next(self.package_ids)
        log("pyLoad package", package_id, "name", query.get("name"), "links", query.get("links"), "dest", query.get("dest"))
        self.answer(200, str(package_id).encode(), "application/json")


class ClickNLoad(Handler):
    def do_POST(self):
        if self.path != "/flash/add":
            return self.answer(404)
        fields = self.form()
        log("JDownloader from", fields.get("source"), "urls", fields.get("urls"))
        self.answer(200, b"success")


parser = argparse.ArgumentParser(description="Stand-in web hosts of the Serienjunkies Linkgrabber")
parser.add_argument("site", help="folder with one subfolder per host")
parser.add_argument("--proxy", type=int, default=3128)
parser.add_argument("--pyload", type=int, default=8000)
parser.add_argument("--jd", type=int, default=9666)
parser.add_argument("--user", default="pyuser")
parser.add_argument("--password", default="geheim")
args = parser.parse_args()

servers = [ThreadingHTTPServer(("127.0.0.1", port), handler)
           for port, handler in ((args.proxy, Sites), (args.pyload, PyLoad), (args.jd, ClickNLoad))]
log("sites.py: proxy on 127.0.0.1:%d, pyLoad on 127.0.0.1:%d (user %s), JDownloader on 127.0.0.1:%d"
    % tuple([servers[0].server_address[1], servers[1].server_address[1], args.user, servers[2].server_address[1]]))
for server in servers[1:]:
    threading.Thread(target=server.serve_forever, daemon=True).start()
servers[0].serve_forever()
