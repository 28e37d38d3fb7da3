-- advAboUsu: the attendance state (estado) of each student (icodcli) at a course session: a case action (inumexp, iyear, dfechaact, linea) or, with linea null, a timetable field (campo) on a date.
CREATE TABLE [dbo].[ControlAsistencia] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [dfechaact] datetime NOT NULL,
    [linea] int NULL,
    [icodcli] int NOT NULL,
    [estado] nvarchar(255) NULL,
    [campo] nvarchar(255) NULL
)
GO
