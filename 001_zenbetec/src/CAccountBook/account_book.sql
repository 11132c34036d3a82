-- 账本数据库结构（SQLite）：sqlite3 account_book.mdb < account_book.sql
create table account_book (
  AcctId integer primary key autoincrement,
  AcctName text,
  AcctPwd text,
  AcctDescription text
);

create table account_record (
  RecId integer primary key autoincrement,
  AcctId integer
);

create view v_account_record as
  select r.RecId, r.AcctId, b.AcctName
  from account_record r inner join account_book b on r.AcctId = b.AcctId;
