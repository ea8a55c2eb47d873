-- Stand-in: PostgreSQL stands in for SQL Server. T-SQL's two-argument isnull, so that the page's
-- given SQL runs unchanged.
create function isnull(anyelement, anyelement) returns anyelement
    as 'select coalesce($1, $2)' language sql immutable;
