// Stand-in for Azure Cosmos DB (SQL API account at https://localhost:8081/),
// used by galbero's DocumentClient (NuGet Microsoft.Azure.DocumentDB.Core) on Linux.
// It runs the real npm package @vercel/cosmosdb-server (in memory, no auth check),
// adds the one thing that package lacks for this SDK (the query-plan reply), loads
// the package's query parser with PEG.js's result cache (below), and loads seed.json
// ({ "<db>": { "<collection>": [docs...] } }; top-level keys starting
// with "_" are comments) at start.
// Until the seed is loaded every outside request gets 503, so "answers 200" means ready.
"use strict";
const fs = require("fs");
const path = require("path");
const https = require("https");
const Module = require("module");

// The package's SQL parser (@zeit/cosmosdb-query, PEG.js output without its cache) takes time
// exponential in the depth of nested parentheses, and the SDK puts every binary expression in
// parentheses, so a WHERE of five or more conditions never comes back. Load the parser with the
// cache PEG.js adds under --cache (each rule's result kept per input position for one parse):
// the same grammar, the same results, in linear time.
const parserPath = require.resolve("@zeit/cosmosdb-query/lib/parser");
const parserSource = fs.readFileSync(parserPath, "utf8")
  .replace(/^  function peg\$parse(\w+)\(\) \{$/gm, (line, rule) =>
    `  function peg$parse${rule}() { return peg$cached("${rule}", peg$parse${rule}$uncached); }\n` +
    `  function peg$parse${rule}$uncached() {`)
  .replace("  function text() {", `  var peg$resultsCache = {};
  function peg$cached(rule, parse) {
    var key = peg$currPos + ":" + rule, cached = peg$resultsCache[key];
    if (cached) { peg$currPos = cached.nextPos; return cached.result; }
    var result = parse();
    peg$resultsCache[key] = { nextPos: peg$currPos, result: result };
    return result;
  }

  function text() {`);
const parser = new Module(parserPath, module);
parser.filename = parserPath;
parser.paths = Module._nodeModulePaths(path.dirname(parserPath));
parser._compile(parserSource, parserPath);
parser.loaded = true;
require.cache[parserPath] = parser;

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
