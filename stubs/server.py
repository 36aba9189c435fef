#!/usr/bin/env python3
# Stand-in for the program's server: a small working replacement that answers the URLs the
# Employment program uses, in the formats its client code parses. It serves the data of a JSON
# file and writes back into that file what the program posts (new drivers, uploaded days, posting
# entries). Python 3 standard library only.
#
# Start:   python3 stubs/server.py --port 8080 --data stubs/data.json
#          (--port 0 picks a free port; the first line on stdout is "listening on PORT")
# Program: DiscScanner.ini  [GENERAL] Server=http://127.0.0.1:PORT/  ProgramID=T1
#
# Data file keys: terminals, cards, vehicles, positions, holidays, items, uploads (see data.json;
# times of positions and items are UTC "yyyy-MM-dd HH:mm:ss", dates "yyyy-MM-dd").

import argparse
import datetime
import json
import os
import re
import threading
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

TIME_FORMAT = "%Y-%m-%d %H:%M:%S"
DATE_FORMAT = "%Y-%m-%d"
LISTS = ("terminals", "cards", "vehicles", "positions", "holidays", "items", "uploads")

lock = threading.Lock()
data = {}
data_path = ""


def load(path):
	with open(path, encoding="utf-8-sig") as f:
		loaded = json.load(f)
	for key in LISTS:
		loaded.setdefault(key, [])
	return loaded


def dumps(obj):
	# One record a line inside the lists, so the file stays easy to read and edit by hand.
	lines = []
	for key, value in obj.items():
		if isinstance(value, list) and value and all(isinstance(v, dict) for v in value):
			inner = ",\n".join("  " + json.dumps(v, ensure_ascii=False) for v in value)
			lines.append(" %s: [\n%s\n ]" % (json.dumps(key), inner))
		else:
			lines.append(" %s: %s" % (json.dumps(key), json.dumps(value, ensure_ascii=False)))
	return "{\n" + ",\n".join(lines) + "\n}\n"


def save():
	# Called with the lock held. The new text replaces the file in one step, so a reader never
	# sees half of it.
	tmp = data_path + ".tmp"
	with open(tmp, "w", encoding="utf-8") as f:
		f.write(dumps(data))
	os.replace(tmp, data_path)


def text(value):
	if value is None:
		return ""
	if isinstance(value, bool):
		return "1" if value else "0"
	return str(value)


def flag(value):
	return "1" if text(value).strip().lower() in ("1", "true") else "0"


def element(name, value):
	return "<%s>%s</%s>" % (name, escape(text(value)), name)


def xml_items(items):
	return "<response><errorCode>0</errorCode>" + "".join(items) + "</response>"


def xml_error(code, message=""):
	return "<response><errorCode>%d</errorCode>%s</response>" % (code, element("message", message) if message else "")


def parse_time(value, fmt):
	try:
		return datetime.datetime.strptime(text(value).strip(), fmt)
	except ValueError:
		return None


def known_terminal(termid):
	return termid != "" and termid in [text(t) for t in data["terminals"]]


def find_card(card_id):
	for card in data["cards"]:
		if text(card.get("card_id")) == card_id:
			return card
	return None


def number(value):
	try:
		return int(text(value))
	except ValueError:
		return 0


def month_start(year, month):
	# First day of year/month; the month may run over into the next or previous year.
	year += (month - 1) // 12
	month = (month - 1) % 12 + 1
	return datetime.datetime(year, month, 1)


# --- endpoints: each gets the terminal id from the path (or "") and the request's fields, and
# returns the reply text.

def cardlist(termid, query):
	if not known_terminal(termid):
		return xml_error(-10101)
	items = []
	for card in data["cards"]:
		groups = card.get("groups", [])
		if isinstance(groups, list):
			groups = ",".join(text(g) for g in groups)
		items.append("<item>" + element("card_id", card.get("card_id")) + element("first_name", card.get("first_name"))
			+ element("last_name", card.get("last_name")) + element("join_date", card.get("join_date"))
			+ element("exit_date", card.get("exit_date")) + element("outsider", flag(card.get("outsider")))
			+ element("groups", groups) + element("has_entry_data", flag(card.get("has_entry_data"))) + "</item>")
	return xml_items(items)


def lplates(termid, query):
	if not known_terminal(termid):
		return xml_error(-10101)
	items = ["<item>" + element("id", v.get("id")) + element("number", v.get("number")) + element("chassis", v.get("chassis")) + "</item>"
		for v in data["vehicles"]]
	return xml_items(items)


def pos(termid, query):
	# No errorCode on success: the client takes any errorCode element for an error.
	if not known_terminal(termid):
		return xml_error(-10101)
	begin = parse_time(query.get("begin", ""), TIME_FORMAT)
	end = parse_time(query.get("end", ""), TIME_FORMAT)
	if begin is None or end is None:
		return xml_error(-1, "begin and end must be yyyy-MM-dd HH:mm:ss")
	found = []
	for p in data["positions"]:
		lltime = parse_time(p.get("lltime"), TIME_FORMAT)
		if text(p.get("vehicle_id")) == query.get("id", "") and lltime is not None and begin <= lltime <= end:
			found.append((lltime, p))
	found.sort(key=lambda f: f[0])
	return "<response>" + "".join("<item>" + element("lltime", t.strftime(TIME_FORMAT)) + element("speed", p.get("speed")) + "</item>"
		for t, p in found) + "</response>"


def add_driver(termid, form):
	termid = form.get("termid", "")
	if not known_terminal(termid):
		return "error-code: -10101\n"
	first = form.get("first_name", "").strip()
	last = form.get("last_name", "").strip()
	if first == "" and last == "":
		return "error-code: -1\nmessage: first_name or last_name needed\n"
	number = 0
	for card in data["cards"]:
		card_id = text(card.get("card_id"))
		if card_id[:1] == "N" and card_id[1:].isdigit():
			number = max(number, int(card_id[1:]))
	data["cards"].append({"card_id": "N%d" % (number + 1), "first_name": first, "last_name": last,
		"join_date": datetime.date.today().strftime(DATE_FORMAT), "exit_date": "", "outsider": 0, "groups": [], "has_entry_data": 0})
	save()
	return "error-code: 0\nprocessed: 1\n"


def employment(termid, query):
	if not known_terminal(termid):
		return xml_error(-10101)
	begin = parse_time(query.get("begin", ""), DATE_FORMAT)
	end = parse_time(query.get("end", ""), DATE_FORMAT)
	if begin is None or end is None:
		return xml_error(-1, "begin and end must be yyyy-MM-dd")
	card_id = query.get("card_id", "")
	days = {}
	for h in data["holidays"]:
		day = parse_time(h.get("day"), DATE_FORMAT)
		if text(h.get("card_id")) == card_id and day is not None and begin <= day <= end:
			days.setdefault(day, {"holiday": "", "work": "0"})["holiday"] = text(h.get("type"))
	for u in data["uploads"]:
		day = parse_time(u.get("start_date"), DATE_FORMAT)
		if text(u.get("driver_id")) == card_id and day is not None and begin <= day <= end:
			days.setdefault(day, {"holiday": "", "work": "0"})["work"] = "1"
	items = ["<item>" + element("day", day.strftime(DATE_FORMAT)) + element("holiday", info["holiday"]) + element("work", info["work"]) + "</item>"
		for day, info in sorted(days.items())]
	return xml_items(items)


def analog_upload(termid, form):
	termid = form.get("termid", "")
	if not known_terminal(termid):
		return "error-code: -10101\n"
	driver_id = form.get("driver_id", "")
	card = find_card(driver_id)
	if card is None:
		return "error-code: -1\nmessage: unknown driver_id\n"
	start = parse_time(form.get("start_date", ""), DATE_FORMAT)
	if start is None:
		return "error-code: -1\nmessage: start_date must be yyyy-MM-dd\n"
	if start.date() > datetime.date.today():
		return "error-code: -10401\n"
	start_date = start.strftime(DATE_FORMAT)
	data["uploads"] = [u for u in data["uploads"] if not (text(u.get("driver_id")) == driver_id and text(u.get("start_date")) == start_date)]
	data["uploads"].append({"termid": termid, "driver_id": driver_id, "start_date": start_date,
		"vehicle1": form.get("vehicle1", ""), "xml": form.get("xml", ""), "processed": False})
	card["has_entry_data"] = 1
	save()
	return "error-code: 0\n"


def scanjob(termid, form):
	if not known_terminal(termid):
		return "error-code: -10101\n"
	waiting = [u for u in data["uploads"] if text(u.get("termid")) == termid and not u.get("processed")]
	if form.get("do", "") != "1" or not waiting:
		return "error-code: -1\n"
	for u in waiting:
		u["processed"] = True
	save()
	return "error-code: 0\n"


def kikuldetesek(termid, query):
	if not known_terminal(termid):
		return xml_error(-10101)
	try:
		year = int(query.get("year", ""))
		month = int(query.get("month", ""))
		if not 1 <= month <= 12:
			raise ValueError
	except ValueError:
		return xml_error(-1, "year and month must be numbers, month 1..12")
	first = month_start(year, month - 1)
	after = month_start(year, month + 2)
	card_id = query.get("card_id", "")
	found = []
	for i in data["items"]:
		t = parse_time(i.get("time"), TIME_FORMAT)
		if text(i.get("card_id")) == card_id and t is not None and first <= t < after:
			found.append((t, i))
	found.sort(key=lambda f: (f[0], number(f[1].get("id"))))
	items = []
	for t, i in found:
		items.append("<item>" + "".join(element(name, i.get(name, 0 if name in ("DRIVING", "WORK", "LONGWORK", "AVAILABILITY", "deleted") else ""))
			for name in ("id", "card_id", "time", "begin_end_type", "begin_end_pos", "source_type", "licenseplate",
				"DRIVING", "WORK", "LONGWORK", "AVAILABILITY", "creator", "created", "deleted")) + "</item>")
	return xml_items(items)


def kikuldetesbeszur(termid, form):
	if not known_terminal(termid):
		return xml_error(-10101)
	card_id = form.get("card_id", "")
	if find_card(card_id) is None:
		return xml_error(-1, "unknown card_id")
	t = parse_time(form.get("time", ""), TIME_FORMAT)
	if t is None:
		return xml_error(-1, "time must be yyyy-MM-dd HH:mm:ss")
	position = form.get("begin_end_pos", "").strip()
	if position == "":
		return xml_error(-1, "begin_end_pos is empty")
	kind = form.get("begin_end_type", "")
	if kind not in ("BEGIN", "END"):
		return xml_error(-1, "begin_end_type must be BEGIN or END")
	new_id = max([number(i.get("id")) for i in data["items"]] + [0]) + 1
	data["items"].append({"id": new_id, "card_id": card_id, "time": t.strftime(TIME_FORMAT), "begin_end_type": kind,
		"begin_end_pos": position, "source_type": "USER", "licenseplate": "", "DRIVING": 0, "WORK": 0, "LONGWORK": 0,
		"AVAILABILITY": 0, "creator": "USER", "created": datetime.datetime.now(datetime.timezone.utc).strftime(TIME_FORMAT), "deleted": 0})
	save()
	return xml_items([])


# (method, path prefix, handler, reply is XML, terminal id follows the prefix)
ROUTES = [
	("GET", "/workapi/cardlist/", cardlist, True, True),
	("GET", "/lplates/", lplates, True, True),
	("GET", "/workapi/pos/", pos, True, True),
	("POST", "/drivers/send", add_driver, False, False),
	("GET", "/workapi/employment/", employment, True, True),
	("POST", "/analog-upload", analog_upload, False, False),
	("POST", "/scanjob/", scanjob, False, True),
	("GET", "/workapi/kikuldetesek/", kikuldetesek, True, True),
	("POST", "/workapi/kikuldetesbeszur/", kikuldetesbeszur, True, True),
]


def parse_multipart(body, content_type):
	# Parts as the client writes them: "--boundary", Content-Disposition with name="...", a blank
	# line, the value, a newline; CRLF or bare LF newlines (Environment.NewLine under Mono is LF).
	boundary = ""
	for param in content_type.split(";")[1:]:
		key, _, value = param.strip().partition("=")
		if key.lower() == "boundary":
			boundary = value.strip().strip('"')
	fields = {}
	if boundary == "":
		return fields
	for part in body.split(b"--" + boundary.encode("latin-1"))[1:]:
		if part.startswith(b"--"):
			break
		if part.startswith(b"\r\n"):
			part = part[2:]
		elif part.startswith(b"\n"):
			part = part[1:]
		gap = re.search(b"\r?\n\r?\n", part)
		if gap is None:
			continue
		head = part[:gap.start()].decode("utf-8", "replace")
		value = part[gap.end():]
		if value.endswith(b"\r\n"):
			value = value[:-2]
		elif value.endswith(b"\n"):
			value = value[:-1]
		name = None
		for line in head.splitlines():
			if line.lower().startswith("content-disposition:"):
				for param in line.split(";")[1:]:
					key, _, v = param.strip().partition("=")
					if key.lower() == "name":
						name = v.strip().strip('"')
		if name is not None:
			fields[name] = value.decode("utf-8", "replace")
	return fields


class Handler(BaseHTTPRequestHandler):
	protocol_version = "HTTP/1.1"

	def do_GET(self):
		self.dispatch("GET")

	def do_POST(self):
		self.dispatch("POST")

	def read_body(self):
		if self.headers.get("Transfer-Encoding", "").lower() == "chunked":
			body = b""
			while True:
				size = int(self.rfile.readline().split(b";")[0].strip() or b"0", 16)
				if size == 0:
					while self.rfile.readline().strip():
						pass
					return body
				body += self.rfile.read(size)
				self.rfile.readline()
		return self.rfile.read(int(self.headers.get("Content-Length") or 0))

	def dispatch(self, method):
		body = self.read_body() if method == "POST" else b""
		url = urllib.parse.urlsplit(self.path)
		for route_method, prefix, handler, is_xml, has_termid in ROUTES:
			path = url.path
			if not path.startswith(prefix) or (not has_termid and path != prefix):
				continue
			termid = urllib.parse.unquote(path[len(prefix):])
			if "/" in termid:
				continue
			if method != route_method:
				self.reply(405, "method not allowed\n", "text/plain")
				return
			if method == "GET":
				fields = dict(urllib.parse.parse_qsl(url.query, keep_blank_values=True))
			elif self.headers.get("Content-Type", "").lower().startswith("multipart/form-data"):
				fields = parse_multipart(body, self.headers.get("Content-Type"))
			else:
				fields = dict(urllib.parse.parse_qsl(body.decode("utf-8", "replace"), keep_blank_values=True))
			try:
				with lock:
					answer = handler(termid, fields)
			except Exception as e:
				self.reply(500, "server error: %s\n" % e, "text/plain")
				raise
			self.reply(200, answer, "text/xml" if is_xml else "text/plain")
			return
		self.reply(404, "not found\n", "text/plain")

	def reply(self, status, answer, content_type):
		raw = answer.encode("utf-8")
		self.send_response(status)
		self.send_header("Content-Type", content_type + "; charset=utf-8")
		self.send_header("Content-Length", str(len(raw)))
		self.end_headers()
		self.wfile.write(raw)


def main():
	global data, data_path
	parser = argparse.ArgumentParser(description="Stand-in for the program's server.")
	parser.add_argument("--port", type=int, default=0, help="port on 127.0.0.1 (0 = a free one)")
	parser.add_argument("--data", required=True, help="JSON data file, written back on every change")
	args = parser.parse_args()
	data_path = os.path.abspath(args.data)
	data = load(data_path)
	server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
	print("listening on %d" % server.server_address[1], flush=True)
	try:
		server.serve_forever()
	except KeyboardInterrupt:
		pass
	finally:
		server.server_close()


if __name__ == "__main__":
	main()
