# make run: the site at http://127.0.0.1:8080/ ; make test: the same on ports of its own with a fresh
# database, then tests/run.sh. nginx (stubs/nginx.conf) passes requests to fastcgi-mono-server4.
PORT = 8080
FCGI = 9000
DB = src/App_Data/ZoomLa.db
START = fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:$(FCGI) & f=$$!; \
	nginx -p $(CURDIR)/ -e stderr -c run/$(PORT).conf & n=$$!; trap 'kill $$f $$n 2>/dev/null' EXIT INT TERM

build: src/Bin/B_User.dll $(DB)
	mkdir -p run && sed 's/8080/$(PORT)/; s/9000/$(FCGI)/' stubs/nginx.conf > run/$(PORT).conf

src/Bin/B_User.dll: stubs/B_User.cs
	mkdir -p src/Bin && mcs -t:library -r:System.Web -out:$@ $<

$(DB): src/App_Data/ZoomLa.sql
	rm -f $@ && sqlite3 $@ < $<

run: build
	$(START); wait

test: PORT = 8081
test: FCGI = 9001
test:
	rm -f $(DB)
	$(MAKE) build PORT=$(PORT) FCGI=$(FCGI)
	$(START); PORT=$(PORT) bash tests/run.sh

.PHONY: build run test
