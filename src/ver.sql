create table ver(soft_id integer, [version] integer, soft_name text, new_ver text default '');
insert into ver(soft_id,[version],soft_name) values(1,31,'淘宝工具');
