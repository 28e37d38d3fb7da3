-- advAboUsu: the students (icodalum) attending or linked to each case history entry (segexp: inumexp, iyear, dfechaact, linea), with its confirmed mark; id is the identity.
CREATE TABLE [dbo].[segexpAlumnos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL,
    [icodalum] int NULL,
    [confirmado] smallint NULL,
    CONSTRAINT [PK_segexpAlumnos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
