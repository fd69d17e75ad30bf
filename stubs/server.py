#!/usr/bin/env python3
"""Stand-in for the vendor's account and licence server and for the related-keyword web service.

The program reaches it through http_proxy, so it answers for any host by the request's path:
  POST .../dataLoader/<name>  fields=<XML, every character written as %XX by Base.UrlEncode>
       userLogin: a non-empty USERID signs in and gets a fresh AUTH_KEY; an empty one is refused.
       userLogout: 0 for an AUTH_KEY that it issued (once), refused otherwise.
       validationInfo, serviceInfo, openAPIKeyInfo: a licence server stand-in, so always refused.
  GET  .../related?q=<keyword, URL-escaped>
       the entries of a small word list that contain the keyword, the keyword marked up with <b>.
Usage: server.py PORT"""
import base64, json, sys, uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

WORDS = ["한글", "한글 자판", "한글 맞춤법", "한국어", "키워드", "키워드 조합", "키워드 분석",
         "keyword", "keyword planner", "keyword research", "combination"]
issued = set()


def b64(text):
    return base64.b64encode(text.encode("utf-8")).decode("ascii")


class Handler(BaseHTTPRequestHandler):
    def answer(self, body, content_type):
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def result(self, result, message, **fields):
        extra = "".join("<%s>%s</%s>" % (name, b64(value), name) for name, value in fields.items())
        self.answer("<COMMAND><RESULT>%d</RESULT><RES_MSG>%s</RES_MSG>%s</COMMAND>" % (result, b64(message), extra),
                    "text/xml; charset=utf-8")

    def do_POST(self):
        name = urlsplit(self.path).path.rsplit("/", 1)[-1]
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        try:
            request = ET.fromstring(parse_qs(body).get("fields", [""])[0])
            field = lambda tag: base64.b64decode(request.findtext(tag) or "").decode("utf-8")
        except (ValueError, ET.ParseError):
            return self.result(900, "The request could not be read.")
        if name == "userLogin":
            if not field("USERID"):
                return self.result(101, "Enter your ID.")
            key = uuid.uuid4().hex
            issued.add(key)
            return self.result(0, "Signed in.", AUTH_KEY=key)
        if name == "userLogout":
            if field("AUTH_KEY") in issued:
                issued.discard(field("AUTH_KEY"))
                return self.result(0, "Signed out.")
            return self.result(102, "This sign-in is not known.")
        if name in ("validationInfo", "serviceInfo", "openAPIKeyInfo"):
            return self.result(201, "No licence is valid for this product.")
        self.send_error(404)

    def do_GET(self):
        url = urlsplit(self.path)
        if not url.path.endswith("/related"):
            return self.send_error(404)
        keyword = parse_qs(url.query).get("q", [""])[0]
        items = [{"text": word.replace(keyword, "<b>%s</b>" % keyword)} for word in WORDS if keyword and keyword in word]
        data = {"response": {"body": {"keyword": {"related": [{"items": items}]}}}}
        self.answer(json.dumps(data, ensure_ascii=False), "application/json; charset=utf-8")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
