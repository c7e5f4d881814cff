{
 "notilistcnt": 2,
 "notilist": [
  {"url": "http://cdn.example/cross/n1", "id": "com.example.game02"},
  {"url": "http://cdn.example/cross/n2", "id": "com.example.game03"}
 ]
}
