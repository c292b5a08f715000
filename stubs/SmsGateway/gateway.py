#!/usr/bin/env python3
"""Stand-in for the Internet SMS gateway: an HTTP service on 127.0.0.1.

  /send?user=U&password=P&mobile=N&message=M   keeps the message (a line appended to the outbox file),
                                               takes one credit, answers the status: Sent, or why not
  /balance?user=U&password=P                   answers the credits left

Usage: gateway.py PORT OUTBOX USER PASSWORD CREDITS  (the credits left are kept in OUTBOX.credits)
"""
import json, os, re, sys, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

port, outbox, user, password, credits = sys.argv[1], sys.argv[2], sys.argv[3], sys.argv[4], sys.argv[5]
credits_file = outbox + ".credits"


def balance():
    if not os.path.exists(credits_file):
        with open(credits_file, "w") as f:
            f.write(credits)
    with open(credits_file) as f:
        return int(f.read())


class Gateway(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        if q.get("user") != user or q.get("password") != password:
            return self.answer("Authentication failed")
        if url.path == "/balance":
            return self.answer(str(balance()))
        if url.path != "/send":
            return self.answer("Unknown request", 404)
        mobile = q.get("mobile", "")
        if not re.fullmatch(r"(\+?91)?[6-9]\d{9}", mobile):
            return self.answer("Invalid mobile number")
        left = balance()
        if left <= 0:
            return self.answer("Insufficient credits")
        with open(outbox, "a") as f:
            f.write(json.dumps({"time": time.strftime("%Y-%m-%d %H:%M:%S"), "mobile": mobile,
                                "message": q.get("message", "")}) + "\n")
        with open(credits_file, "w") as f:
            f.write(str(left - 1))
        self.answer("Sent")

    do_POST = do_GET

    def answer(self, text, code=200):
        body = text.encode()
        self.send_response(code)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(port)), Gateway).serve_forever()
