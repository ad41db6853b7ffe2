#!/usr/bin/python3
"""Stand-in for the outside web services the program calls, which can't be reached here: the
version check, the supernova list and the sunrise-sunset API. The program reaches it as its HTTP
proxy (see serve), so each request carries the whole URL; it answers by host and path, 404
otherwise. Sun times are computed with astral for the place and date asked."""
import datetime
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

import astral

HERE = os.path.dirname(os.path.abspath(__file__))


def read(name):
    with open(os.path.join(HERE, name), "rb") as f:
        return f.read()


def iso(moment):
    return moment.strftime("%Y-%m-%dT%H:%M:%S+00:00")


def twilight(query):
    lat, lng = float(query["lat"][0]), float(query["lng"][0])
    date = datetime.date(*(int(x) for x in query["date"][0].split("-")))
    location = astral.Location(("site", "", lat, lng, "UTC", 0))
    times = {}
    for depression in ("civil", "nautical", "astronomical"):
        location.solar_depression = depression
        times[depression] = location.sun(date=date, local=False)
    day = times["civil"]
    results = {"sunrise": iso(day["sunrise"]), "sunset": iso(day["sunset"]), "solar_noon": iso(day["noon"]),
               "day_length": int((day["sunset"] - day["sunrise"]).total_seconds())}
    for depression, sun in times.items():
        results[depression + "_twilight_begin"] = iso(sun["dawn"])
        results[depression + "_twilight_end"] = iso(sun["dusk"])
    return {"results": results, "status": "OK"}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = url.netloc or self.headers.get("Host", "")
        query = parse_qs(url.query)
        try:
            if host == "download.planupdates.example" and url.path == "/version.txt":
                self.answer(200, read("version.txt"), "text/plain")
            elif host == "www.supernova-list.example" and url.path == "/SupernovaConverter.php" and query.get("style") == ["json"]:
                self.answer(200, read("supernovae.json"), "application/json")
            elif host == "api.sunrise-sunset.org" and url.path == "/json":
                self.answer(200, json.dumps(twilight(query)).encode(), "application/json")
            else:
                self.answer(404, b"not found", "text/plain")
        except Exception as error:
            self.answer(400, json.dumps({"results": None, "status": str(error)}).encode(), "application/json")

    def log_message(self, format, *args):
        pass

    def answer(self, code, body, kind):
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
