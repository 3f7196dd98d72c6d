create table var([name] text primary key, [value] text);
insert into var values('reg_code','');
insert into var values('news_title','日期,标题,内容');
insert into var values('news_line','{日期},{标题},{内容}');
insert into var values('all_dir','0');
insert into var values('cnt_per_day','10');
insert into var values('date_fanxiang','0');
create table goods(gid text primary key, gname text, price text);
create table proj(pid integer primary key autoincrement, pname text, url text, include text default '', exclude text default '');
