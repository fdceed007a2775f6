// Stand-in for Azure Cosmos DB (SQL API account at https://localhost:8081/),
// used by galbero's DocumentClient (NuGet Microsoft.Azure.DocumentDB.Core) on Linux.
// It runs the real npm package @vercel/cosmosdb-server (in memory, no auth check),
// adds the one thing that package lacks for this SDK (the query-plan reply), gives its
// SQL parser the result cache it was generated without (below), and loads seed.json ({ "<db>": { "<collection>": [docs...] } }; top-level keys starting
// with "_" are comments) at start.
// Until the seed is loaded every outside request gets 503, so "answers 200" means ready.
"use strict";
const fs = require("fs");
const path = require("path");
const https = require("https");

// The package's SQL parser (@zeit/cosmosdb-query, made by pegjs without its `cache` option) takes
// time exponential in the depth of nested parentheses. The SDK's LINQ puts each AND/OR in its own
// pair, so a WHERE of five or six conditions took minutes (the service answers at once) and the
// SDK gave up after its 60 s request timeout. Load that parser as pegjs writes it with `cache`:
// each rule's result kept per input position for the one parse.
(function loadCachedParser() {
  const Module = require("module");
  const file = require.resolve("@zeit/cosmosdb-query/lib/parser.js",
    { paths: [path.dirname(require.resolve("@vercel/cosmosdb-server"))] });
  let rules = 0;
  const source = fs.readFileSync(file, "utf8")
    .replace("function peg$parse(input, options) {", m => m + "\n  var peg$resultsCache = {};")
    .replace(/(\n  function peg\$parse\w+\(\) \{\n    var [^;]*;\n)([\s\S]*?\n    return s0;\n  \})/g, (m, head, body) => {
      const rule = rules++;
      return head +
        `    var key = peg$currPos * RULE_COUNT + ${rule}, cached = peg$resultsCache[key];\n` +
        "    if (cached) { peg$currPos = cached.nextPos; return cached.result; }\n" +
        body.replace(/\n    return s0;\n  \}$/, "\n    peg$resultsCache[key] = { nextPos: peg$currPos, result: s0 };\n    return s0;\n  }");
    })
    .replace(/RULE_COUNT/g, () => String(rules));
  const parser = new Module(file, module);
  parser.filename = file;
  parser.paths = Module._nodeModulePaths(path.dirname(file));
  parser._compile(source, file);
  parser.loaded = true;
  require.cache[file] = parser;
})();

const { createHttpsServer } = require("@vercel/cosmosdb-server");

const HOST = "127.0.0.1"; // the account reply then names https://127.0.0.1:8081/ (in the cert's SAN)
const PORT = Number(process.env.COSMOSDB_STUB_PORT || 8081);
const SEED_HEADER = "x-galbero-stub-seed";
const key = fs.readFileSync(path.join(__dirname, "key.pem"));
const cert = fs.readFileSync(path.join(__dirname, "cert.pem"));

// The plan the SDK asks for first (POST .../docs with x-ms-cosmos-is-query-plan-request: True):
// a single range, no rewrite; the SDK then sends the query itself and the package runs it.
const QUERY_PLAN = JSON.stringify({
  partitionedQueryExecutionInfoVersion: 2,
  queryInfo: {
    distinctType: "None", orderBy: [], orderByExpressions: [], aggregates: [],
    groupByExpressions: [], groupByAliases: [], groupByAliasToAggregateType: {},
    rewrittenQuery: "", hasSelectValue: false
  },
  queryRanges: [{ min: "", max: "FF", isMinInclusive: true, isMaxInclusive: false }]
});

let ready = false;
const server = createHttpsServer({ key, cert });
const [packageHandler] = server.listeners("request");
server.removeAllListeners("request");
server.on("request", (req, res) => {
  if (!ready && !req.headers[SEED_HEADER]) {
    res.writeHead(503, { "content-type": "application/json", "retry-after": "1" });
    return res.end('{"message":"seeding"}');
  }
  if (String(req.headers["x-ms-cosmos-is-query-plan-request"]).toLowerCase() === "true") {
    req.resume();
    return req.on("end", () => {
      res.writeHead(200, {
        "content-type": "application/json",
        "x-ms-request-charge": "1",
        "x-ms-activity-id": require("crypto").randomUUID()
      });
      res.end(QUERY_PLAN);
    });
  }
  return packageHandler(req, res);
});

function call(method, urlPath, body) {
  return new Promise((resolve, reject) => {
    const data = JSON.stringify(body);
    const req = https.request({
      host: HOST, port: PORT, path: urlPath, method, ca: cert, servername: "localhost",
      headers: { "content-type": "application/json", "content-length": Buffer.byteLength(data), [SEED_HEADER]: "1" }
    }, res => {
      let text = "";
      res.on("data", c => { text += c; });
      res.on("end", () => (res.statusCode < 300 || res.statusCode === 409
        ? resolve()
        : reject(new Error(`${method} ${urlPath} -> ${res.statusCode} ${text}`))));
    });
    req.on("error", reject);
    req.end(data);
  });
}

async function seed() {
  const file = process.env.COSMOSDB_STUB_SEED || path.join(__dirname, "seed.json");
  const data = fs.existsSync(file) ? JSON.parse(fs.readFileSync(file, "utf8")) : {};
  let count = 0;
  for (const [db, colls] of Object.entries(data)) {
    if (db.startsWith("_")) continue;
    await call("POST", "/dbs", { id: db });
    for (const [coll, docs] of Object.entries(colls || {})) {
      await call("POST", `/dbs/${encodeURIComponent(db)}/colls`, { id: coll });
      for (const doc of docs || []) {
        await call("POST", `/dbs/${encodeURIComponent(db)}/colls/${encodeURIComponent(coll)}/docs`, doc);
        count += 1;
      }
    }
  }
  return count;
}

server.on("error", err => {
  console.error(err.code === "EADDRINUSE"
    ? `cosmosdb stub: port ${PORT} is already in use (another server running?)`
    : `cosmosdb stub: ${err.stack || err}`);
  process.exit(1);
});
server.listen(PORT, HOST, () => {
  seed().then(count => {
    ready = true;
    console.log(`cosmosdb stub: ready on https://localhost:${PORT}/ (${count} seeded documents)`);
  }, err => {
    console.error(`cosmosdb stub: seeding failed: ${err.message}`);
    process.exit(1);
  });
});
